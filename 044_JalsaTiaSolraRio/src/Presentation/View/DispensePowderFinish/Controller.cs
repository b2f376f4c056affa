/*
 * Scene controller for the powder finishing step, bound by its generic arguments to
 * DispensePowderFinishPresenter and its factory. On awake it turns off multi-touch. On start it
 * logs the scene-show event, starts the presenter's scene, and then deactivates EventActivator.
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

namespace JalsaTia.SolraRio.Presentation.View.DispensePowderFinish
{
    /// <summary>
    /// [View] 粉を調合する最終工程の処理を司るシーンを制御するモノビヘイビア
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, DispensePowderFinishPresenter, DispensePowderFinishPresenter.Factory>
    {
        /// <summary>
        /// Input.multiTouchEnabled is a global Unity setting, so turning it off here stays in
        /// effect for later scenes until something sets it back.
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

            // EventActivator( )を切る
            EventActivator.Instance.Deactivate( );
        }
    }
}
