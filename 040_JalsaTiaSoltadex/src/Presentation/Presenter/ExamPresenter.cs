/*
 * Runs the exam scene. Load logs a show event and loads avatar parts and store data. Start chains
 * three speech timelines so that each one's stop plays the next. When the third stops, FinishScene
 * adds the auscultation scene through RoutingUseCase, and OnFinishAsObservable exposes that
 * routing load as a Unit stream. The first and third timelines pick their variant through
 * NeedChangeToGirl, the second through the public ChildGenderType field. All use cases are
 * assigned by the nested Factory, which Load and Start depend on.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.Model;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Utility;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// ExamPresenter
    /// </summary>
    public class ExamPresenter : IButtonTransitionPresenter, IPresenter, IAvatarPartsPresenter, IAvatarStorePresenter,
    ITimelinePresenter<TimelineName.Exam, TimelineEntity.Exam>, IDoctorRenderablePresenter, IAnalyticsPresenter
    {
        /// <summary>
        /// TransitionUseCase
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// AvatarPartsUseCase
        /// </summary>
        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

        /// <summary>
        /// AvatarStorePresenter
        /// </summary>
        public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }

        /// <summary>
        /// TimelineUseCase
        /// </summary>
        public ITimelineUseCase<TimelineName.Exam, TimelineEntity.Exam> TimelineUseCase { get; private set; }

        /// <summary>
        /// RoutingUseCase
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// GenderType
        /// </summary>
        public GenderType ChildGenderType;

        /// <summary>
        /// AnalyticsSceneName
        /// </summary>
        public string AnalyticsSceneName => "exam";
        /// <summary>
        /// Load
        /// </summary>
        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
            this.LoadAvatarParts();
            // The store load reads the sprite map of AvatarPartsUseCase's parts pool, so it stays
            // after LoadAvatarParts.
            this.LoadAvatarStore(AvatarPartsUseCase.PartsPool.SpriteMap);
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            var firstDirector = GetFirstTimeline();
            // Take(1) reacts to the first stop only, so the second timeline is started once per
            // Start call.
            var firstObserveable = firstDirector.OnBehaviourStopAsObservable().Take(1);
            var secondDirector = GetSecondTimeline();
            // All three directors are resolved before any playback, so each handler below plays a
            // director that is fixed at this point.
            var thirdDirector = GetThirdTimeline();

            firstObserveable.Subscribe(_ =>
            {
                secondDirector.Play();
            });

            var secondObserveable = secondDirector.OnBehaviourStopAsObservable().Take(1);
            // The second timeline's stop starts the third, the last link before the scene
            // finishes.
            secondObserveable.Subscribe(_ =>
            {
                thirdDirector.Play();
            });

            var thirdObserveable = thirdDirector.OnBehaviourStopAsObservable().Take(1);
            thirdObserveable.Subscribe(_ =>
            {
                // Once the third timeline stops, the sequence ends by loading the next scene.
                FinishScene();
            });

            // Playback starts only after all three stop handlers are subscribed.
            firstDirector.Play();
        }
        private PlayableDirector GetFirstTimeline()
        {
            if (this.NeedChangeToGirl())
            {
                // The girl or boy variant of the opening speech follows NeedChangeToGirl, not
                // ChildGenderType.
                return this.GetPlayableDirector(TimelineName.Exam.SpeakGirl1);
            }
            else
            {
                return this.GetPlayableDirector(TimelineName.Exam.SpeakBoy1);
            }
        }
        private PlayableDirector GetSecondTimeline()
        {
            // Only GenderType.Girl selects the girl variant; any other value plays the boy
            // timeline.
            if (this.ChildGenderType == GenderType.Girl)
            {
                return this.GetPlayableDirector(TimelineName.Exam.SpeakGirl2);
            }
            else
            {
                return this.GetPlayableDirector(TimelineName.Exam.SpeakBoy2);
            }
        }
        private PlayableDirector GetThirdTimeline()
        {
            if (this.NeedChangeToGirl())
            {
                // This uses the same NeedChangeToGirl check as the first timeline, so those two
                // pick their variants by one rule while the second follows ChildGenderType.
                return this.GetPlayableDirector(TimelineName.Exam.SpeakGirl3);
            }
            else
            {
                return this.GetPlayableDirector(TimelineName.Exam.SpeakBoy3);
            }
        }

        private void FinishScene()
        {
            // Additive mode keeps the current scene loaded while the auscultation scene is added,
            // and the load goes through RoutingUseCase rather than TransitionUseCase, which is
            // what OnFinishAsObservable listens to.
            RoutingUseCase.LoadScene(SceneName.Exam_Auscultation.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        /// <summary>
        /// OnFinishAsObservable
        /// </summary>
        public System.IObservable<Unit> OnFinishAsObservable => RoutingUseCase.OnLoadSceneAsObservable().AsUnitObservable();

        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<ExamPresenter>
        {
            /// <summary>
            /// Factory
            /// </summary>
            public Factory() {}

            protected override void Initialize(ExamPresenter instance)
            {
                // Base setup runs first; the RoutingUseCase created here is the one that both
                // FinishScene and OnFinishAsObservable use.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
                instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Exam, TimelineEntity.Exam>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
