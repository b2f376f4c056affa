/*
 * Scene controller for the centrifugation prototype; on start it turns off multi-touch, activates
 * the EventActivator singleton and starts the game through its presenter. ViewExtension gives any
 * IView access to that presenter.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Norterel.Presentation.Prototype.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Centrifugation
{
    // View全体制御クラス
    public class Controller : Controller<Controller, CentrifugationPresenter, CentrifugationPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // iPadのマルチタッチを解除
            Input.multiTouchEnabled = false;

            // EventActivatorの有効化
            Singleton<EventActivator>.Instance.Activate();

            // ゲームの開始
            this.GetPresenter().Start();
        }
    }

    // エクステンション
    public static class ViewExtension
    {
        /// <summary>
        /// Ignores the view argument and reads Controller.Instance, so it works only once the
        /// controller instance exists.
        /// </summary>
        public static CentrifugationPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
