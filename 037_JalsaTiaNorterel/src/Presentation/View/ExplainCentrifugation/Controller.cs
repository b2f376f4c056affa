/*
 * Starts the centrifuge explanation scene. OnStart turns off multi-touch, deactivates events, sets
 * normal pitch and plays the Explain music, and only then starts the scene through the presenter.
 * ViewExtension returns that controller's presenter to any view.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.Centrifugation;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.ExplainCentrifugation {
    /// <summary>
    /// 説明遠心分離機コントローラー / Explanation for centrifuge controller
    /// </summary>
    public class Controller : Controller<Controller, ExplainCentrifugationPresenter, ExplainCentrifugationPresenter.Factory> {
        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void OnStart() {
            base.OnStart();

            Input.multiTouchEnabled = false;
            // Unlike the Eat controller, this one deactivates events rather than activating them.
            EventActivator.Instance.Deactivate();

            // BGM
            this.GetPresenter().SetPitch(1.0f);
            this.GetPresenter().PlayMusic(MusicName.Explain, true, true);

            this.GetPresenter().StartScene();
        }
    }

    /// <summary>
    /// 拡張メソッド / Extension method
    /// </summary>
    public static class ViewExtension {
        /// <summary>
        /// プレゼンターを取得 / Get presenter
        /// </summary>
        public static ExplainCentrifugationPresenter GetPresenter(this IView view) {
            // Reads the presenter from this controller's shared Instance, so every caller gets the
            // same one.
            return Controller<Controller, ExplainCentrifugationPresenter, ExplainCentrifugationPresenter.Factory>.Instance.Presenter;
        }
    }
}
