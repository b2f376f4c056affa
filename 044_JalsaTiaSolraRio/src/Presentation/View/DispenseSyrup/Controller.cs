/*
 * Scene controller for the syrup step, bound to DispenseSyrupPresenter and its factory. On awake
 * it disables multi-touch. On start it logs the scene-show event and starts the presenter's scene;
 * it makes no EventActivator call.
 */
using CAFU.Core;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Data.DataStore;
using JalsaTia.SolraRio.Presentation.Presenter;
using JalsaTia.SolraRio.Utility;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrup
{
    /// <summary>
    /// [View] 液を調合を開始時の処理を司るシーンを制御するモノビヘイビア
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, DispenseSyrupPresenter, DispenseSyrupPresenter.Factory>
    {
        /// <summary>
        /// Input.multiTouchEnabled is global, so this setting carries over into later scenes.
        /// </summary>
        protected override void OnAwake( )
        {
            base.OnAwake( );

            // マルチタッチ無効化
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart( )
        {
            base.OnStart( );

            // FirebaseAnalytics( )
            FirebaseAnalytics.Instance.LogEventShow( this.GetPresenter( ).AnalyticsSceneName );

            // Presenter開始
            this.GetPresenter( ).StartScene( );
        }
    }
}
