/*
 * Drives the blood vessel tutorial scene. The factory sets up the transition, routing, timeline
 * and key-value use cases. Load records a show event for analytics, and Start and PlayTutorialHide
 * play the Show and Hide timelines, each looked up by its enum key. Elsewhere in this document,
 * the blood vessel game presenter loads this scene additively and plays its own Show timeline only
 * after this scene has unloaded.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using JalsaTia.Soltadex.Util;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    using CAFU.Timeline.Domain.UseCase;
    using JalsaTia.Common.Dialog.Presentation.Presenter;
    using JalsaTia.Soltadex.Domain.UseCase;
    using JalsaTia.Soltadex.Util;
    using UniRx;

    /// <summary>
    /// プレゼンター層: Viewは持たず、Modelのインスタンスを持つ。
    /// </summary>
    public class BloodVesselTutorialPresenter : IPresenter,
        ITimelinePresenter<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial>,
        IAdditiveTutorialPresenter,
        IButtonTransitionPresenter,
        IAnalyticsPresenter

    {

        // チュートリアルが終わったらシグナルを飛ばす
        public ISubject<Unit> OnEndTutorialAsObservable { get; } = new Subject<Unit>();


        /// <summary>
        /// Fills the use-case properties after the base initialization. The key-value store opens
        /// at the tutorial save path, not at the path the game presenter uses for points.
        /// </summary>
        public new class Factory : DefaultPresenterFactory<BloodVesselTutorialPresenter>
        {
            protected override void Initialize(BloodVesselTutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = (new TransitionUseCase.Factory()).Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = (new TimelineUseCase<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial>.Factory()).Create();
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);
            }
        }

        /// <summary>画面遷移ユースケース</summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>シーン遷移ユースケース</summary>
        public IRoutingUseCase RoutingUseCase { get; set; }

        /// <summary>KeyValueユースケース</summary>
        public IKeyValueUseCase KeyValueUseCase { get; set; }

        /// <summary>タイムラインユースケース</summary>
        public ITimelineUseCase<TimelineName.BloodVesselTutorial, TimelineEntity.BloodVesselTutorial> TimelineUseCase { get; private set; }


        /// <summary>
        /// This scene label is sent with Load's show event and differs from the main game's
        /// "blood_vessel" label.
        /// </summary>
        public string AnalyticsSceneName => "blood_vessel_tutorial";

        /// <summary>
        /// 読込
        /// </summary>
        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
        }

        public void Start()
        {
            // Plays the tutorial's Show timeline; nothing in this method waits for it to finish.
            var director = this.GetPlayableDirector(TimelineName.BloodVesselTutorial.Show);
            director.Play();
        }

        public void PlayTutorialHide()
        {
            // Plays the Hide timeline and returns at once, so a caller that needs to act after the
            // hide must watch the director itself.
            var director = this.GetPlayableDirector(TimelineName.BloodVesselTutorial.Hide);
            director.Play();
        }
    }
}
