/*
 * Runs the boil workshop scene as a series of rounds driven by a timer and by net state changes.
 * StartScene reloads the net use case and plays the show timeline, and GameStart then opens a
 * round: it subscribes to timer thresholds and to each position's restart, correct and incorrect
 * events, then starts the timer. Every round subscription goes into one shared list that Reload
 * disposes before the next round and before leaving the scene. A round ends when the net use case
 * reports finish, which plays the clear timeline and then fires OnClearAsObservable, or next turn,
 * which calls GameStart again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Debug;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Constants;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Utility;
using JalsaTia.Velnedex.Utility.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using BoilTimeline = JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity.Boil;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
    public class BoilPresenter : ITimelinePresenter<Boil, BoilTimeline>, IMusicPresenter<MusicName>, ITimerPresenter
    {
        public BoilPresenter()
        {
        }

        TransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<Boil, BoilTimeline> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }
        INoodleTimerUseCase NoodleTimerUseCase { get; set; }
        /// <summary>
        /// Exposes the noodle timer as the generic timer use case, so the timer helpers called on
        /// this (StartTimer, GetTimerFinishedObservable) act on the same timer that Pause and
        /// Resume control.
        /// </summary>
        public ITimerUseCase TimerUseCase => NoodleTimerUseCase;

        IObservable<NoodleBoilState> OnStartThresholdTimeAsObservable => NoodleTimerUseCase.GetStartThresholdTimeAsObservable();
        IObservable<NoodleBoilState> OnEndThresholdTimeAsObservable => NoodleTimerUseCase.GetEndThresholdTimeAsObservable();

        public IObservable<INetModel> OnWaitNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Wait);
        public IObservable<INetModel> OnActiveNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Active);
        public IObservable<INetModel> OnCorrectNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Correct);
        public IObservable<INetModel> OnIncorrectNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Incorrect);
        public IObservable<INetModel> OnInactiveNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Inactive);
        public IObservable<INetModel> OnDoneNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Done);
        /// <summary>
        /// Emits whenever any of the four listed positions reaches Done, so a caller needs only one
        /// subscription instead of one per position.
        /// </summary>
        public IObservable<INetModel> OnDoneNetAsObservable() => Observable.Merge(OnDoneNetAsObservable(NetPosition.Bottom), OnDoneNetAsObservable(NetPosition.Left), OnDoneNetAsObservable(NetPosition.Right), OnDoneNetAsObservable(NetPosition.Top));
        public IObservable<INetModel> OnRestartNetAsObservable(NetPosition position) => NetUseCase.OnChangeNetStateAsObservable(position, NetState.Restart);

        public IObservable<INetModel> OnCorrectBoilStateAsObservable() => NetUseCase.OnCorrectBoilStateSubject;
        public IObservable<INetModel> OnChangeNoodleBoilStateAsObservable(NetPosition position) => NetUseCase.OnChangeNoodleBoilStateAsObservable(position);

        public IObservable<int> OnNextTurnAsObservable() => NetUseCase.OnNextTurnAsObservable();

        public IObservable<INetModel> AlreadyDoneAsObservable(NetPosition position) => NetUseCase.AlreadyDoneAsObservable(position);

        /// <summary>
        /// Pushes true when the start threshold is reached and false at the end threshold, marking
        /// the window in which a net can be chosen.
        /// </summary>
        public IObservable<bool> SelectableNetAsObservable => SelectableNetSubject;
        Subject<bool> SelectableNetSubject = new Subject<bool>();

        NetUseCase NetUseCase { get; set; }

        public IObservable<Unit> OnClearAsObservable => ClearSubject;
        Subject<Unit> ClearSubject = new Subject<Unit>();

        public string AnalyticsSceneName => "workshop_boil";

        /// <summary>
        /// Holds the current round's subscriptions; it is replaced, not cleared, by Reload.
        /// </summary>
        List<IDisposable> Subscriptions = new List<IDisposable>();

        public void StartScene()
        {
            // Net state is reset before the show timeline, so the first round starts from a fresh
            // state.
            NetUseCase.Reload();
            // GameStart runs only once the show timeline's behaviour stops, so no round events are
            // handled while the intro plays.
            PlayTimeline(Boil.Show,() =>
            {
                GameStart();
            });
        }

        public void NextScene()
        {
            // Logs the elapsed time together with the turn count reached.
            FirebaseAnalytics.Instance.LogEventTime(AnalyticsSceneName, NetUseCase.Turn);
            // Disposing round subscriptions first keeps timer and net handlers from firing while
            // the scene transitions.
            Reload();
            TransitionUseCase.Transition(SceneName.WorkshopTopping.GetFullQualifiedSceneName());
        }

        public void TransitionToTitle()
        {
            Reload();
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void ChoiceNet(NetPosition position)
        {
            NetUseCase.Choice(position);
        }

        public void DoneNet(NetPosition pos)
        {
            NetUseCase.ChangeNetState(pos, NetState.Done);
        }

        void PlayTimeline(Boil timeline, Action action = null)
        {
            FirebaseAnalytics.Instance.LogEventTimeline(AnalyticsSceneName, timeline.ToString());
            var playableDirector = this.GetPlayableDirector(timeline);
            // The Where filter lets callers omit the action; with a null action the stop event is
            // ignored instead of invoking null.
            playableDirector.OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ => action());
            // The stop handler is attached before playback starts.
            playableDirector.Play();
        }

        void Reload()
        {
            Subscriptions.ForEach(x => x.Dispose());
            Subscriptions = new List<IDisposable>();
        }

        void GameStart()
        {
            // GameStart is re-entered from the next-turn subscription below, so Reload first
            // disposes the previous round's handlers; without it, each turn would add another set
            // of handlers and every event would be handled multiple times.
            Reload();
            SubscribeTimerEvent();
            SubscribeRestart();
            SubscribeCorrect();
            SubscribeIncorrect();
            // Take(1) completes each of these after its first value, so one finish or next-turn
            // signal triggers at most one GameClear or GameStart per round.
            Subscriptions.Add(NetUseCase.OnFinishAsObservable().Take(1).Subscribe(_ => GameClear()));
            Subscriptions.Add(NetUseCase.OnNextTurnAsObservable().Take(1).Subscribe(_ => GameStart()));
            // The timer starts only after every subscription above exists, so no threshold or
            // finish event is raised before there is a handler for it.
            this.StartTimer(Constants.TIMER_START_SECOND);
        }

        void GameClear()
        {
            // Pausing stops the round timer while the clear timeline plays.
            NoodleTimerUseCase.Pause();
            PlayTimeline(Boil.Clear,()=>
            {
                // OnClearAsObservable fires only after the clear timeline stops, not at the moment
                // of finishing.
                ClearSubject.OnNext(Unit.Default);
            });
        }


        void SubscribeTimerEvent()
        {
            // At the start threshold the boil state is applied to the nets and selection opens; at
            // the end threshold every net goes back to Wait and selection closes; when the timer
            // finishes, the turn is ended.
            Subscriptions.Add(OnStartThresholdTimeAsObservable.Subscribe(noodleBoilState => { NetUseCase.ChangeNoodleBoilState(noodleBoilState); SelectableNetSubject.OnNext(true); }));
            Subscriptions.Add(OnEndThresholdTimeAsObservable.Subscribe(_ => { NetUseCase.ChangeNetState(NetState.Wait); SelectableNetSubject.OnNext(false); }));
            Subscriptions.Add(this.GetTimerFinishedObservable().Subscribe(_ => NetUseCase.TurnEnd()));
        }

        void SubscribeRestart()
        {
            // One subscription is made per NetPosition value. Because a foreach variable is a
            // fresh variable on each iteration, each lambda keeps its own pos.
            foreach (NetPosition pos in Enum.GetValues(typeof(NetPosition)))
            {
                Subscriptions.Add(OnRestartNetAsObservable(pos)
                    .Subscribe(_ =>
                {
                    // The restart timeline is chosen per position, and the net returns to Wait
                    // only after that timeline stops.
                    PlayTimeline(NetUseCase.GetRestartTimeLineName(pos), () =>
                {
                        NetUseCase.ChangeNetState(pos, NetState.Wait);
                });
            }));
            }
        }

        void SubscribeIncorrect()
        {
            foreach (NetPosition pos in Enum.GetValues(typeof(NetPosition)))
            {
                // An incorrect choice is logged as a failed result and the net goes straight back
                // to Wait, with no timeline and without pausing the timer.
                Subscriptions.Add(OnIncorrectNetAsObservable(pos).Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, false, pos.ToString());
                    NetUseCase.ChangeNetState(pos, NetState.Wait);
                }));
            }
        }

        void SubscribeCorrect()
        {
            foreach (NetPosition pos in Enum.GetValues(typeof(NetPosition)))
            {
                Subscriptions.Add(OnCorrectNetAsObservable(pos)
                    .Subscribe(_ => {
                        FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true, pos.ToString());
                    // The timer is paused for the length of the correct timeline; after it stops,
                    // the timer resumes and the net becomes Inactive, which takes it out of play.
                    NoodleTimerUseCase.Pause();
                    PlayTimeline(NetUseCase.GetCorrectTimelineName(pos), () =>
                    {
                        NoodleTimerUseCase.Resume();
                        NetUseCase.ChangeNetState(pos, NetState.Inactive);
                    });
                }));
            }
        }

        /// <summary>
        /// Fills every use case on a new presenter, so StartScene must run only after this
        /// initialization.
        /// </summary>
        public class Factory : DefaultPresenterFactory<BoilPresenter>
        {
            protected override void Initialize(BoilPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<Boil,BoilTimeline>.Factory().Create();
                instance.NoodleTimerUseCase = new JalsaTia.Velnedex.Domain.UseCase.NoodleTimerUseCase.Factory().Create();
                instance.NetUseCase = new JalsaTia.Velnedex.Domain.UseCase.NetUseCase.Factory().Create();
            } 
        }
    }
}
