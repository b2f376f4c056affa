/*
 * Presenter for the finish scene. StartScene plays the title music, waits for the Show timeline to
 * stop, and then loads the finish advertise scene. The reply button transitions to the Friend
 * scene and the finish button to the Title scene. The nested Factory fills every use case property
 * before calling the empty Initialize, so the presenter depends on being built through it.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Data.Entity.TimelineEntity;
using JalsaTia.Belterel.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.Presenter
{

    public class FinishPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Finish, Finish>,
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        /* View からの入力を処理 */
        /* Model の更新依頼を出力*/

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Finish, Finish> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        #region Analytics
        /// <summary>
        /// An interpolated string with no placeholders, so the value is always the constant
        /// "finish".
        /// </summary>
        public string AnalyticsSceneName => $"finish";
        #endregion

        /// <summary>
        /// This property is private and set only by the Factory. A presenter built any other way
        /// would leave it null, and both button handlers would then throw.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set;}

        #region flow

        /// <summary>
        /// シーンスタートI/F
        /// </summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.Title, true, true);
            // The stop subscription is made before the timeline is played so that the stop
            // notification from this run is not missed.
            StartObservingFinishedShowTimeline();
            StartShowTimeline();
        }

        /// <summary>
        /// show回収が完了した際の処理
        /// </summary>
        void StartObservingFinishedShowTimeline()
        {
            var information = this.GetPlayableDirector(TimelineName.Finish.Show).OnBehaviourStopAsObservable();
            information.Subscribe(_ =>
            {
                // Loading the advertise scene waits for the Show timeline to stop; nothing else in
                // this presenter starts it.
                this.LoadFinishAdvertiseScene();
            });
        }

        void StartShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Finish.Show).Play();
        }
        #endregion
        public void OnTapReplyButton()
        {
            // Reply returns to the Friend scene, where FriendPresenter lets another avatar be
            // chosen.
            TransitionUseCase.Transition(
                SceneNameExtension.GetFullQualifiedSceneName
                (SceneName.Friend)
            );
        }

        public void OnTapFinishButton()
        {
            // Finish goes to the Title scene, the same destination as the friend scene's back
            // button.
            TransitionUseCase.Transition(
                SceneNameExtension.GetFullQualifiedSceneName
                (SceneName.Title)
            );
        }

        void Initialize()
        {
        }
        #region Factory
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                // The base setup runs first, then each use case is created, and Initialize runs
                // last, once every property has been set.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, Finish>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
        }
        #endregion
    }
}
