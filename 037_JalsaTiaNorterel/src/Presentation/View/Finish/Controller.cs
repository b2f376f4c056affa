/*
 * Runs the finish scene. OnStart turns off multi-touch, activates events, registers the
 * advertising callbacks, and then loads the finish advertise scene through the presenter.
 * ViewExtension gives views that same presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Utility;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.Finish {
    /// <summary>
    /// 終了コントローラー / Finish controller
    /// </summary>
    public class Controller : Controller<Controller, FinishPresenter, FinishPresenter.Factory> {
        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void OnStart() {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();

            // Registration comes first so the callbacks are in place before the advertise scene is
            // loaded.
            InitializeAdvertisement();
            this.GetPresenter().LoadFinishAdvertiseScene();
        }

        /// <summary>
        /// 広告周りの初期化 / Initialization around advertising
        /// </summary>
        private void InitializeAdvertisement() {
            // Registers under the key "norterel_finish" with an empty first callback, a second
            // callback that returns to the menu, and a third that returns to the title. The
            // pavilion name and "finish" are passed along for analytics.
            this.GetPresenter()
                .RegisterAdvertiseAction(
                    "norterel_finish",
                    () => {
                    },
                    () => {
                        // パビリオン(メニュー画面)に戻る
                        this.GetPresenter().TransitionToMenu();
                    },
                    () => {
                        // タイトルに戻る / Back to the title
                        this.GetPresenter().TransitionToTitle();
                    },
                    FirebaseAnalytics.Instance.GetPavilionName(),
                    "finish"
                );
        }
    }

    /// <summary>
    /// 拡張メソッド / Extension method
    /// </summary>
    public static class ViewExtension {
        /// <summary>
        /// プレゼンターを取得 / Get presenter
        /// </summary>
        public static FinishPresenter GetPresenter(this IView view) {
            // Returns the presenter of this controller's shared Instance to any caller.
            return Controller<Controller, FinishPresenter, FinishPresenter.Factory>.Instance.Presenter;
        }
    }
}
