/*
 * Runs the stage-select screen. StartScene starts the BGM and watches two "show" timelines. Each
 * timeline enables its button flag when it stops, and the stage buttons are enabled when the
 * curtain finishes opening. Tapping a stage stores it as the current stage and moves to the Menu
 * scene, and Back returns to Title. Whether a stage is unlocked is decided from the total stamp
 * count. The banner flow works in steps: LoadAdvertise asks for a banner by place code, and the
 * loaded model arrives through BannerUseCase's observable. PerformBannerClick registers that model
 * with the advertise use case and fires its click action, and OnClickBanner later opens the
 * registered model's redirect URL.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using UniRx.Triggers;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using static JalsaTia.Torralia.Data.Entity.TimelineEntity;
using JalsaTia.Torralia.Domain.UseCase;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.Presenter
{
    /// <summary>
    /// ステージ選択画面のPresenter
    /// </summary>
    public class SelectStagePresenter : IBackButtonPresenter, ICurtainBackAnimationPresenter, IDialogControllablePresenter, IMusicPresenter<MusicName>, IParentalGateControllablePresenter, ITimelinePresenter<TimelineName.SelectStage, SelectStage>, IFirebaseAnalyticsPresenter
    {
        /// <summary>
        /// Model
        /// </summary>
        private ISelectStageAdvertiseUseCase AdvertiseUseCase { get; set; }
        /// <summary>
        /// Sent as the scene name with the stage-tap analytics event and with any analytics calls
        /// made through the analytics presenter interface.
        /// </summary>
        public string AnalyticsSceneName => "select_stage";
        private IBannerUseCase BannerUseCase { get; set; }
        /// <summary>
        /// The three button flags start false and become true only through the timeline callbacks
        /// and OnCurtainBackOpened; nothing here sets them back to false.
        /// </summary>
        public bool ButtonAdvertiseEnabled { get; set; }
        public bool ButtonBackEnabled { get; set; }
        public bool ButtonStageEnabled { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        private IStageUseCase StageUseCase { get; set; }
        private IStampUseCase StampUseCase { get; set; }
        public ITimelineUseCase<TimelineName.SelectStage, SelectStage> TimelineUseCase { get; private set; }
        private ITransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
        }


        /// <summary>
        /// シーン開始時の処理
        /// </summary>
        public void StartScene()
        {
            // Music is requested before the timeline subscriptions are made.
            this.PlayMusic(MusicName.bgm_1);

            StartObservingShowTimelineFinished();
        }


        /// <summary>
        /// Sets up two separate subscriptions, so the advertise and back buttons can become enabled
        /// at different times, in whatever order their timelines stop.
        /// </summary>
        private void StartObservingShowTimelineFinished()
        {
            // Take(1) means only the first stop of each show timeline changes its flag.
            this.GetPlayableDirector(TimelineName.SelectStage.ShowButtonAdvertise)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    ButtonAdvertiseEnabled = true;
                });
 
            this.GetPlayableDirector(TimelineName.SelectStage.ShowButtonBack)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    ButtonBackEnabled = true;
                });
        }


        /// <summary>
        /// カーテンが開け終わった時の処理
        /// </summary>
        public void OnCurtainBackOpened()
        {
            // Stage buttons wait for the curtain animation rather than a timeline, so they can
            // become enabled independently of the back and advertise buttons.
            ButtonStageEnabled = true;
        }


        /// <summary>
        /// 「ステージ」ボタンのタップ時の処理
        /// </summary>
        public void OnTapStage(int stage)
        {
            // The stage number is logged as a string under the "stage" label before any state
            // changes.
            FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "stage", stage.ToString());

            // The stage is stored before the transition, and other presenters read it back through
            // StageUseCase.CurrentStage to pick their stamps.
            StageUseCase.CurrentStage = stage;
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }


        /// <summary>
        /// 「戻る」ボタンのタップ時の処理
        /// </summary>
        public void OnTapButtonBack()
        {
            // Back always returns to Title, whatever stage is selected.
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }


        /// <summary>
        /// ステージボタンの番号が解放されているか
        /// </summary>
        /// <returns></returns>
        public bool IsStageUnlocked(int stage)
        {
            // Unlock status depends only on the stage number and the total stamp count across all
            // stages, so collecting stamps anywhere can unlock a stage.
            return StageUseCase.IsStageUnlocked(stage, StampUseCase.TotalStampCount);
        }


        /// <summary>
        /// バナーを取得する
        /// </summary>
        public IObservable<IBannerModel> GetBannerModelAsObservable()
        {
            // Returns the banner stream itself; loaded banners arrive only after LoadAdvertise
            // asks for one.
            return BannerUseCase.OnLoadBannerModelAsObservable();
        }
        /// <summary>
        /// The place code comes from the advertise use case, and the result is delivered through
        /// GetBannerModelAsObservable, not returned here.
        /// </summary>
        public void LoadAdvertise()
        {
            BannerUseCase.LoadBannerModel(AdvertiseUseCase.GetPlaceCode());
        }


        /// <summary>
        /// 「こちらもどうぞ」ボタンのListenter
        /// </summary>
        public void RegisterAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName = "", string triggerName = "")
        {
            // Passes the place code, the click callback and the optional names straight through;
            // the names default to empty strings.
            AdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, pavilionName, triggerName);
        }
        public void PerformBannerClick()
        {
            // Each call takes one banner model, so the click action runs once for that call.
            BannerUseCase.OnLoadBannerModelAsObservable()
                .Take(1)
                .Subscribe(bannerModel =>
                {
                    // The model is registered before OnBannerClick runs, and OnClickBanner reads
                    // its redirect address back through GetBannerModel.
                    AdvertiseUseCase.RegisterBannerModel(bannerModel);
                    AdvertiseUseCase.OnBannerClick();
                });
        }


        /// <summary>
        /// バナー押下時の処理
        /// </summary>
        public void OnClickBanner()
        {
            // Opens the RedirectURL of whichever banner model was last registered with the
            // advertise use case.
            UnityEngine.Application.OpenURL(AdvertiseUseCase.GetBannerModel().RedirectURL.ToString());
        }


        public class Factory : DefaultPresenterFactory<SelectStagePresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            protected override void Initialize(SelectStagePresenter instance)
            {
                base.Initialize(instance);

                // All use cases are assigned before Initialize; the banner and advertise use cases
                // must exist before LoadAdvertise or PerformBannerClick is called.
                instance.AdvertiseUseCase = new SelectStageAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.MusicUseCase = (new MusicUseCase<MusicName>.Factory()).Create();
                instance.RoutingUseCase = (new RoutingUseCase.Factory()).Create();
                instance.StageUseCase = (new StageUseCase.Factory()).Create();
                instance.StampUseCase = (new StampUseCase.Factory()).Create();
                instance.TimelineUseCase = (new TimelineUseCase<TimelineName.SelectStage, SelectStage>.Factory()).Create();
                instance.TransitionUseCase = (new TransitionUseCase.Factory()).Create();

                // Initialize is empty here, so the flags keep their default false values.
                instance.Initialize();
            }
        }
    }
}
