/*
 * Scene controller for the syrup finishing step, bound to DispenseSyrupFinishPresenter and its
 * factory. On awake it disables multi-touch. On start it logs the scene-show event, starts the
 * presenter's scene, and then deactivates EventActivator.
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

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrupFinish
{
    /// <summary>
    /// [View] 液を調合する最終工程の処理を司るシーンを制御するモノビヘイビア
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, DispenseSyrupFinishPresenter, DispenseSyrupFinishPresenter.Factory>
    {
        /// <summary>
        /// Disabling multi-touch changes a global Unity setting that stays in place for later
        /// scenes.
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
