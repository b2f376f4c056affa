/*
 * Scene controller for the ziploc tutorial. On start it logs a show event and sets input: a
 * first-time viewer has events deactivated, while a returning viewer gets them active at once.
 * Whenever the Show timeline's behaviour stops, events are activated again, and then the presenter
 * starts the tutorial. ViewExtention hands views in this namespace the controller singleton's
 * ZiplocTutorialPresenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocTutorial
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, ZiplocTutorialPresenter, ZiplocTutorialPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("ziploc_tutorial");

            // Watched state is checked through the generic IAdditiveTutorialPresenter lookup, not
            // this namespace's extension.
            if (!this.GetPresenter<IAdditiveTutorialPresenter>().HasWatchedTutorial(SceneName.Ziploc_Tutorial))
                Singleton<EventActivator>.Instance.Deactivate();
            else
                Singleton<EventActivator>.Instance.Activate();

            // Releases the first-time lock when Show's behaviour stops; for a returning viewer
            // this activation repeats one already made.
            this.GetPresenter().GetPlayableDirector(TimelineName.ZiplocTutorial.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            this.GetPresenter().StartTutorial();
        }
    }

    public static class ViewExtention
    {

        /// <summary>
        /// Ignores the view passed in and returns the presenter of Controller.Instance.
        /// </summary>
        public static ZiplocTutorialPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
