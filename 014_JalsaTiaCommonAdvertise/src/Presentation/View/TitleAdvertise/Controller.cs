/*
 * Scene controller for the title advertise scene. On start it turns off the shared event activator
 * and plays the show timeline. Input comes back on when the timeline stops, when the scene is
 * destroyed or when the app regains focus. It starts no banner load, because the title Banner view
 * reads a model that is already loaded.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using ITitleAdvertisePresenter = JalsaTia.Common.Advertise.Presentation.Presenter.TitleAdvertisePresenter;
using TimelineName = JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName.TitleAdvertise;

namespace JalsaTia.Common.Advertise.Presentation.View.TitleAdvertise
{
    public class Controller : Controller<Controller, ITitleAdvertisePresenter, ITitleAdvertisePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // EventActivator を off にする
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();

            // Timeline.TitleAdvertise.Show 開始
            this.GetPresenter().GetPlayableDirector(TimelineName.Show).Play();

            this.GetPresenter().GetPlayableDirector(TimelineName.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // EventActivator を on にする
                    UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                });
        }

        /// <summary>
        /// Turning the activator on here keeps input enabled after the scene closes, even if the
        /// timeline never stopped.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // EventActivator を on にする
            UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
        }

        /// <summary>
        /// Only gaining focus turns input back on; losing focus changes nothing.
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
