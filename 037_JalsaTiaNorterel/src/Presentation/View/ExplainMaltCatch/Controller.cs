/*
 * Starts the malt catch explanation scene in the same order as the centrifuge one: multi-touch
 * off, events deactivated, normal pitch, Explain music, and then StartScene on the presenter.
 * ViewExtension exposes this controller's presenter to the scene's views.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.MaltCatch;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.ExplainMaltCatch {
    /// <summary>
    /// 説明モルトキャッチコントローラー / Controller of ExplainMaltCatch
    /// </summary>
    public class Controller : Controller<Controller, ExplainMaltCatchPresenter, ExplainMaltCatchPresenter.Factory> {
        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void OnStart() {
            base.OnStart();

            Input.multiTouchEnabled = false;
            EventActivator.Instance.Deactivate();

            // BGM
            this.GetPresenter().SetPitch(1.0f);
            this.GetPresenter().PlayMusic(MusicName.Explain, true, true);

            // The scene starts after the music call, which is the reverse of the Eat controller's
            // order.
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
        public static ExplainMaltCatchPresenter GetPresenter(this IView view) {
            // Each view gets the single presenter held by this controller's Instance.
            return Controller<Controller, ExplainMaltCatchPresenter, ExplainMaltCatchPresenter.Factory>.Instance.Presenter;
        }
    }
}
