/*
 * Drives the finish screen. On start it blocks multi-touch, logs a screen-show event, keeps the
 * shared EventActivator deactivated, registers the finish-screen advertisement callbacks with the
 * FinishPresenter, and then starts the scene. Banner taps on iOS pass through a parental gate
 * before reaching the presenter, while other platforms call it directly. The replay and finish
 * buttons forward straight to the presenter. The ViewExtension here gives any IView in this
 * namespace the same presenter through the controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Belterel.Application.FirebaseAnalytics;
using FirebaseAnalyticsPRNM = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Belterel.Application.FirebaseAnalytics>;

namespace JalsaTia.Belterel.Presentation.View.Finish
{
    /// <summary>
    /// 既存のアプリの終了画面
    /// </summary>
    public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        #region ライフサイクル
        /// <summary>
        /// 初期化 ※シーンローダーに委譲済みなので、何もする必要なし
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            // シングルタッキングで制御したいので
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            FirebaseAnalyticsPRNM.Instance.LogEventShow(Instance.GetPresenter().AnalyticsSceneName);

            // 操作受付のアクティベートフラグをシングルトンで管理しているため、このシーンでは常に禁止しておく
            Singleton<EventActivator>.Instance.Deactivate();

            // 終了画面が出ている時の広告
            InitializeFinishAdvertisement();

            // Called last, after the ad callbacks are registered, so the scene starts with its
            // handlers already in place.
            this.GetPresenter().StartScene();
        }

        #endregion
        
        /// <summary>
        /// 終了画面に表示する広告
        /// </summary>
        private void InitializeFinishAdvertisement()
        {
            // The callbacks are passed in the order banner, replay button, finish button, together
            // with the placement code, pavilion name and scene name.
            this.GetPresenter().RegisterAdvertiseAction(Constants.PLACE_CODE_FINISH_ADVERTISEMENT,
                OnTapFinishBanner,
                OnTapReplyButton,
                OnTapFinishButton,
                FirebaseAnalyticsPRNM.Instance.GetPavilionName(),
                this.GetPresenter().AnalyticsSceneName);
        }


        /// <summary>
        /// バナータップ iOSではペアレンタルゲートを挟む
        /// </summary>
        private void OnTapFinishBanner()
        {
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // OnTapBanner runs only as the gate's first callback; the second callback is
                // empty, so the other outcome does nothing.
                this.GetPresenter().OpenParentalGate(OnTapBanner, () => { }, FirebaseAnalyticsPRNM.Instance.GetPavilionName(), this.GetPresenter().AnalyticsSceneName);
            }
            else
            {
                OnTapBanner();
            }
        }
        
        /// <summary>
        /// 終了画面でのバナーをタップした際に呼ばれます。
        /// </summary>
        private void OnTapBanner()
        {
            this.GetPresenter().OnClickBanner();
        }

        /// <summary>
        /// 終了画面で「さいしょにもどる」をタップした際に呼ばれます。
        /// </summary>
        private void OnTapReplyButton()
        {
            this.GetPresenter().OnTapReplyButton();
        }

        /// <summary>
        /// 終了画面で「あそびをおわる」をタップした際に呼ばれます。
        /// </summary>
        private void OnTapFinishButton()
        {
            this.GetPresenter().OnTapFinishButton();
        }
    }

    /// <summary>
    /// View拡張
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// View用のプレゼンターを取得
        /// </summary>
        public static FinishPresenter GetPresenter(this IView view)
        {
            // The view argument is ignored and the presenter always comes from the controller's
            // Instance, so this works only while that controller exists.
            return Controller<Controller, FinishPresenter, FinishPresenter.Factory>.Instance.Presenter;
        }
    }
}
