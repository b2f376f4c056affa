/*
 * Runs the malt catch tutorial that the game scene loads additively. StartScene plays the Show
 * timeline and, when it stops, pushes a value through OnEndTutorialAsObservable. NextScene plays
 * the Hide timeline and then calls CloseTutorial with MaltCatch_Tutorial, the scene whose unload
 * MaltCatchPresenter waits for before its game starts. The Factory wires the timeline, routing and
 * key-value use cases, binding the key-value one to the tutorial save path.
 */
using UnityEngine;
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;

using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.ViewModel;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Norterel.Application;
using CAFU.Timeline.Domain.Model;
using UnityEngine.Playables;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using UniRx;
using System;

namespace JalsaTia.Norterel.Presentation.Presenter.MaltCatch
{
    public class MaltCatchTutorialPresenter : ITimelinePresenter<TimelineName.MaltCatchTutorial, TimelineEntity.MaltCatchTutorial>, IAnalyticsPresenter, IAddtiveTutorialPresenter
    {
        /// <summary>
        /// This private subject sits behind OnEndTutorialAsObservable, so outside code can
        /// subscribe to it but cannot emit.
        /// </summary>
        readonly Subject<Unit> OnEntTutorialSubject = new Subject<Unit>();

        /// <summary>
        /// TimelineUseCase用意
        /// </summary>
        public ITimelineUseCase<TimelineName.MaltCatchTutorial, TimelineEntity.MaltCatchTutorial> TimelineUseCase { get; private set; }

        /// <summary>
        /// KeyValueUseCase用意
        /// </summary>
        public IKeyValueUseCase KeyValueUseCase { get; set; }
        /// <summary>
        /// The setter is public, unlike the timeline property's, so the routing use case can be
        /// replaced after the factory sets it.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; set; }

        public IObservable<Unit> OnEndTutorialAsObservable => OnEntTutorialSubject;

        /// <summary>
        /// タイムラインを再生
        /// </summary>
        /// <param name="action">終了時アクション</param>
        private void PlayTimeline(TimelineName.MaltCatchTutorial timeline, System.Action action = null)
        {
            var director = this.GetPlayableDirector(timeline);
            // The stop callback is subscribed before the restart so that it fires for this run,
            // and a null action is filtered out.
            director.OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ =>
                {
                    action();
                });
            director.Stop();
            director.Play();
        }

        public void StartScene()
        {
            PlayTimeline(TimelineName.MaltCatchTutorial.Show, () =>
            {
                // This fires when the Show timeline stops, before NextScene hides the tutorial, so
                // listeners learn that the explanation finished playing, not that the scene
                // closed.
                OnEntTutorialSubject.OnNext(Unit.Default);
            });
        }

        public void NextScene()
        {
            PlayTimeline(TimelineName.MaltCatchTutorial.Hide, () =>
            {
                // Closing waits for the Hide timeline to stop, so the tutorial scene is not closed
                // partway through its Hide timeline.
                this.CloseTutorial(SceneName.MaltCatch_Tutorial);
            });
        }

        public string AnalyticsSceneName => "malt_catch_tutorial";

        public class Factory : DefaultPresenterFactory<MaltCatchTutorialPresenter>
        {
            protected override void Initialize(MaltCatchTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.MaltCatchTutorial, TimelineEntity.MaltCatchTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // The key-value store uses Constants.KeyValueTutorialSavePath, which is separate
                // from the point save path used by MaltCatchPresenter.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);
            }
        }
    }
}
