/*
 * Runs the topping scene. StartScene reloads topping data, plays the intro timeline that
 * NoodleBowlUseCase picks for the bowl, and signals OnStartToppingAsObservable when it stops.
 * Between start and finish, views pass choices and placements to ToppingUseCase through
 * SelectTopping and SetTopping, and subscribe to topping-model streams filtered by type or
 * position. NextScene records the chosen toppings for analytics, plays the Complete timeline and,
 * once it stops, moves to the eat scene. Two subjects owned by the presenter carry the start and
 * release events, which do not go through any use case.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility.Extension;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JetBrains.Annotations;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.UseCase;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UnityEngine.Playables;
using UniRx.Triggers;
using UnityEngine;
using TimelineEntity = JalsaTia.Velnedex.Data.Entity.Workshop.TimelineEntity;

namespace JalsaTia.Velnedex.Presentation.Presenter.Workshop
{
    public class ToppingPresenter :
        ITimelinePresenter<TimelineName.Topping, TimelineEntity.Topping>,
        IMusicPresenter<MusicName>
    {
        private TransitionUseCase TransitionUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Topping, TimelineEntity.Topping> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        private RoutingUseCase RoutingUseCase { get; set; }
        private NoodleBowlUseCase NoodleBowlUseCase { get; set; }
        private ToppingUseCase ToppingUseCase { get; set; }
        /// <summary>
        /// Views trigger this subject through ReleaseTopping and listen to it through
        /// OnReleaseToppingAsObservable; it never passes through ToppingUseCase.
        /// </summary>
        private Subject<Unit> ReleaseToppingSubject { get; } = new Subject<Unit>();
        private Subject<Unit> StartToppingSubject { get; } = new Subject<Unit>();

        public string AnalyticsSceneName => "workshop_topping";

        public void StartScene()
        {
            // Reload runs before the intro timeline, so topping state is ready by the time the
            // start signal reaches views.
            ToppingUseCase.Reload();

            PlayTimeline(NoodleBowlUseCase.GetToppingTimelineName(), () =>
            {
                StartToppingSubject.OnNext(Unit.Default);
            });
        }

        public void NextScene()
        {
            // The selected toppings are recorded under this scene's analytics name before the
            // completion timeline starts.
            ToppingUseCase.SelectedToppingResult(AnalyticsSceneName);

            PlayTimeline(TimelineName.Topping.Complete, () =>
            {
                TransitionUseCase.Transition(SceneName.WorkshopEat.GetFullQualifiedSceneName());
            });
        }

        /// <summary>
        /// Shared by start and finish: logs the timeline, plays it, and runs the optional action
        /// after the director stops.
        /// </summary>
        private void PlayTimeline(TimelineName.Topping timeline, Action action = null)
        {
            FirebaseAnalytics.Instance.LogEventTimeline(AnalyticsSceneName, timeline.ToString());

            var pd = this.GetPlayableDirector(timeline);

            // The Where filter makes the subscription do nothing when no action was given. Without
            // First, it keeps running the action on every later stop of the same director.
            pd
                .OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ =>
                {
                    action();
                });

            // Play comes after the subscription so this run's stop is not missed.
            pd.Play();
        }

        public void ReleaseTopping()
        {
            ReleaseToppingSubject.OnNext(Unit.Default);
        }

        public void SelectTopping(ToppingType type)
        {
            ToppingUseCase.SelectTopping(type);
        }

        public void SetTopping(ToppingPosition position)
        {
            ToppingUseCase.SetTopping(position);
        }

        public IObservable<IToppingModel> InitializeToppingAsObservable(ToppingType type)
        {
            // Each view receives only models of its own topping type from the shared
            // initialization stream.
            return ToppingUseCase.InitializeToppingAsObservable.Where(x => x.Type == type);
        }

        public IObservable<IToppingModel> OnSetToppingAsObservable(ToppingPosition position)
        {
            // Only the view at the matching assigned position sees a placement. A model set at
            // position p1 reaches subscribers for p1 and no other.
            return ToppingUseCase.OnSetToppingAsObservable.Where(x => x.AssignedPosition == position);
        }

        public IObservable<Unit> OnReleaseToppingAsObservable => ReleaseToppingSubject;
        public IObservable<Unit> OnStartToppingAsObservable => StartToppingSubject;

        public IObservable<IToppingModel> OnSelectToppingAsObservable(ToppingPosition position)
        {
            // A selected topping is sent to every position listed in its AvailablePositionList. A
            // model listing p1 and p2 reaches subscribers for p1 and p2, but not for p3.
            return ToppingUseCase.OnSelectToppingAsObservable.Where(x =>
            {
                return x.AvailablePositionList.Exists(y => y == position);
            });
        }

        public IObservable<IToppingModel> OnSelectToppingAsObservable()
        {
            // Unfiltered overload: each selection reaches the subscriber whatever its available
            // positions.
            return ToppingUseCase.OnSelectToppingAsObservable;
        }

        public IObservable<Unit> OnClearAsObservable()
        {
            return ToppingUseCase.OnClearAsObservable;
        }

        public class Factory : DefaultPresenterFactory<ToppingPresenter>
        {
            protected override void Initialize(ToppingPresenter instance)
            {
                // Base initialization runs first, then all six use cases are created and stored on
                // the instance.
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Topping, TimelineEntity.Topping>.Factory().Create();
                instance.NoodleBowlUseCase = new NoodleBowlUseCase.Factory().Create();
                instance.ToppingUseCase = new ToppingUseCase.Factory().Create();
            }
        }
    }
}
