/*
 * Scene controller for the finish advertise scene. On start it turns off the shared event
 * activator, asks the presenter to load the banner model and plays the show timeline. Input comes
 * back on when that timeline stops. Destroying the scene or regaining app focus also turns input
 * back on, so input returns even if the timeline never reports a stop.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using IFinishAdvertisePresenter = JalsaTia.Common.Advertise.Presentation.Presenter.FinishAdvertisePresenter;
using TimelineName = JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.FinishAdvertise;

namespace JalsaTia.Common.Advertise.Presentation.View.FinishAdvertise
{
    public class Controller : Controller<Controller, IFinishAdvertisePresenter, IFinishAdvertisePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // EventActivator を off にする
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();

            // Loading starts before the timeline plays. The finish Banner view receives the result
            // by subscribing to the presenter's order model stream in its own Start.
            this.GetPresenter().LoadOrderModel();

            // Timeline.FinishAdvertise.Show 開始
            this.GetPresenter().GetPlayableDirector(TimelineName.Show).Play();

            // The director is looked up again after Play. AddTo ties this subscription to the
            // controller's lifetime.
            this.GetPresenter().GetPlayableDirector(TimelineName.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // EventActivator を on にする
                    UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Turning the activator on here keeps input enabled after the scene is destroyed, even if
        /// the timeline never stopped.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // EventActivator を on にする
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// Unity calls this on every focus change. Only gaining focus turns input on; losing focus
        /// leaves the activator as it is.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
            {
                // EventActivator を on にする
                UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
            }
        }
    }
}
