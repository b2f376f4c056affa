/*
 * Runs the dosage-record scene: it creates the scene's DosageRecordPresenter through the generic
 * controller, turns off multi-touch, logs a show event for analytics, and starts the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Presentation.Presenter;
using UnityEngine.UI;
using UnityEngine;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.SolraRio.Utility.FirebaseAnalytics>;


namespace JalsaTia.SolraRio.Presentation.View.DosageRecord
{
   public class Controller :
        Controller<Controller, DosageRecordPresenter, DosageRecordPresenter.Factory>
    {

        protected override void OnAwake()
        {
            base.OnAwake();
            
            // With multi-touch off, only one touch is processed at a time in this scene.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            // The show event is logged before StartScene, so the analytics record comes before any
            // scene logic the presenter starts.
            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);
            
            Presenter.StartScene();
        }
        
   }
}
