/*
 * Drives the Ziploc result screen: it picks an end timeline from the star rating, waits for that
 * timeline's behaviour stops, then either raises a new-record event or moves on to the Finish
 * scene after a short delay. The factory assigns every use case before calling Initialize, which
 * only sets up subscriptions, so the score check runs later when a director stops. By then
 * PointUseCase.Load has already run. Initialize also records Ziploc as the last played game in the
 * temporary key-value store.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    public class ZiplocResultPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.ZiplocResult, TimelineEntity.ZiplocResult>, IPointPresenter
    {
        /// <summary>
        /// Fires only when a new score beats a non-zero saved best; views listen through
        /// OnHighScoreAsObservable.
        /// </summary>
        private ISubject<Unit> HighScoreSubject { set; get; } = new Subject<Unit>();

        public ZiplocResultPresenter(){}
        
        public IMusicUseCase<MusicName> MusicUseCase { private set; get; }
        public ITimelineUseCase<TimelineName.ZiplocResult, TimelineEntity.ZiplocResult> TimelineUseCase { private set; get; }
        public IPointUseCase PointUseCase { private set; get; }
        private IRoutingUseCase RoutingUseCase { set; get; }
        private ITransitionUseCase TransitionUseCase { set; get; }
        private ZiplocItemCountUseCase ZiplocItemCountUseCase { set; get; }
        private ZiplocItemUseCase ZiplocItemUseCase { set; get; }
        private ZiplocEvaluationUseCase ZiplocEvaluationUseCase { set; get; }
        private ZiplocFatherUseCase ZiplocFatherUseCase { set; get; }
        private DefaultKeyValueUseCase KeyValueUseCase { set; get; }

        private void Initialize()
        {
            var starNum = GetStarNum();
            // Ratings up to four share the EndFourstar timeline, and anything higher uses
            // EndFivestar.
            var timelineName = starNum <= 4 ? TimelineName.ZiplocResult.EndFourstar : TimelineName.ZiplocResult.EndFivestar;
            
            // The one-shot timer waits 1.5 seconds before the Finish transition, and First ends
            // the subscription after it fires.
            void GoToFinishWithDelay() =>
                Observable
                    .Timer(System.TimeSpan.FromSeconds(1.5))
                    .First()
                    .Subscribe(_ => TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName()));
            
            void ShowHighScoreOrGoToFinish()
            {
                // The score must be strictly greater than the saved best, so a tie goes straight
                // to Finish without saving.
                if (GetCount() > PointUseCase.Point)
                {
                    // A saved best of zero counts as no earlier record, so a first play saves its
                    // score without the NewRecord step.
                    if (PointUseCase.Point != 0)
                    {
                        // The NewRecord stop is subscribed before the event is raised, so the
                        // transition waits until that timeline ends.
                        this.GetPlayableDirector(TimelineName.ZiplocResult.NewRecord)
                            .OnBehaviourStopAsObservable()
                            .First()
                            .Subscribe(_ => GoToFinishWithDelay());
                        HighScoreSubject.OnNext(Unit.Default);
                    }
                    else
                    {
                        GoToFinishWithDelay();
                    }
                    
                    PointUseCase.Point = GetCount();
                    PointUseCase.Save();
                }
                else
                {
                    GoToFinishWithDelay();
                }
            }
            
            if (starNum <= 4)
            {
                // Counts each behaviour stop (Scan turns 1,1,1 into 1,2,3) and goes on at a stop
                // number tied to the rating. Three stars wait for the fourth stop, four stars for
                // the third, and one or two stars for the first or second.
                this.GetPlayableDirector(timelineName)
                    .OnBehaviourStopAsObservable()
                    .Select(_ => 1)
                    .Scan((total, one) => total + one)
                    .Where(totalEnd => (starNum == 3 && totalEnd == 4) || (starNum == 4 && totalEnd == 3) || (starNum < 3 && totalEnd == starNum))
                    .First()
                    .Subscribe(_ => ShowHighScoreOrGoToFinish());
            }
            else
            {
                // Five stars or more go on at the first behaviour stop.
                this.GetPlayableDirector(timelineName)
                    .OnBehaviourStopAsObservable()
                    .First()
                    .Subscribe(_ => ShowHighScoreOrGoToFinish());
            }

            // This runs before any director stop can fire the callbacks above, so their Point
            // reads see the stored best.
            PointUseCase.Load();

            // The Finish controller compares GetPlayedGame with Constants.KeyValueKeys.Ziploc to
            // pick its completion clip.
            var playedGameEntity = new PlayedGameEntity();
            playedGameEntity.PlayedGame = Constants.KeyValueKeys.Ziploc;
            KeyValueUseCase.SetEntity(Constants.TempKeyValueKeys.Temporary, playedGameEntity);
            KeyValueUseCase.Save();
        }

        public int GetCount()
        {
            return ZiplocItemCountUseCase.GetCount();
        }

        public int GetStarNum()
        {
            return ZiplocEvaluationUseCase.GetEvaluationResultModel().Star;
        }

        public Sprite GetCorrectItemSprite()
        {
            return ZiplocItemUseCase.GetCorrectItemSprite();
        }

        public IObservable<Unit> OnHighScoreAsObservable()
        {
            return HighScoreSubject.AsUnitObservable();
        }

        public class Factory : DefaultPresenterFactory<ZiplocResultPresenter>
        {
            protected override void Initialize(ZiplocResultPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ZiplocResult, TimelineEntity.ZiplocResult>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.ZiplocItemCountUseCase = new ZiplocItemCountUseCase.Factory().Create();
                instance.ZiplocItemUseCase = new ZiplocItemUseCase.Factory().Create();
                instance.ZiplocEvaluationUseCase = new ZiplocEvaluationUseCase.Factory().Create();
                instance.ZiplocFatherUseCase = new ZiplocFatherUseCase.Factory().Create();
                // The best score is kept under the Ziploc key in the save path, apart from the
                // temporary store below.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, Constants.KeyValueKeys.Ziploc);
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTemporaryPath);
                
                // Must come last, because Initialize's subscriptions and its Load call use the use
                // cases assigned above.
                instance.Initialize();
            }
        }
    }
}
