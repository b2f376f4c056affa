/*
 * Starts the Eat scene: OnStart turns off multi-touch, activates events, starts the scene, and
 * plays the Result music at normal pitch through the presenter. ViewExtension hands that same
 * presenter to any view through the controller's shared Instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.Eat {
    /// <summary>
    /// 食事コントローラー / Eat controller
    /// </summary>
    public class Controller : Controller<Controller, EatPresenter, EatPresenter.Factory> {
        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void OnStart() {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();
            this.GetPresenter().StartScene();

            // BGM
            this.GetPresenter().SetPitch(1.0f);
            this.GetPresenter().PlayMusic(MusicName.Result, true, true);
        }
    }

    /// <summary>
    /// 拡張メソッド / Extension method
    /// </summary>
    public static class ViewExtension {
        /// <summary>
        /// プレゼンターを取得 / Get presenter
        /// </summary>
        public static EatPresenter GetPresenter(this IView view) {
            // Every caller gets the one presenter held by the Eat controller's Instance, whichever
            // view calls it.
            return Controller<Controller, EatPresenter, EatPresenter.Factory>.Instance.Presenter;
        }
    }
}
