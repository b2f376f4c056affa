/*
 * Starts the finish screen. After the base start it turns off multi-touch and logs a screen-show
 * event under the presenter's analytics scene name. It then registers the advertisement callbacks
 * and only after that asks the presenter to run its per-scene start. Every presenter call goes
 * through GetPresenter, which returns the FinishPresenter held by Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Presentation.Presenter;
using JalsaTia.Common.Advertise.Infrastructure.DataStore;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.View;
using JalsaTia.Common.Transition.Presentation.Presenter;
using JalsaTia.Evreto;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Finish
{
    /// <summary>
    /// 完成画面のViewクラス.
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, FinishPresenter, FinishPresenter.Factory>
    {
        /// <summary>
        /// 開始時の処理.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // マルチタッチを禁止する
            Input.multiTouchEnabled = false;

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            InitializeAdvertisement();

            // 各シーン開始時の処理を行う
            this.GetPresenter().StartScene();
        }

        /// <summary>
        /// 広告を初期化する.
        /// </summary>
        private void InitializeAdvertisement()
        {
            // Hands the presenter its advertisement ID and a no-op as the first callback, followed
            // by the presenter's reply and finish handlers. It also passes the pavilion name and
            // the scene name used for analytics.
            this.GetPresenter().RegisterAdvertiseAction
            (
                this.GetPresenter().AdvertisementId,
                DoNothing,
                this.GetPresenter().OnClickButtonReply,
                this.GetPresenter().OnClickButtonFinish,
                FirebaseAnalytics.Instance.GetPavilionName(),
                this.GetPresenter().AnalyticsSceneName
            );
        }

        /// <summary>
        /// 処理なし.
        /// </summary>
        private static void DoNothing()
        {
        }
    }
}
