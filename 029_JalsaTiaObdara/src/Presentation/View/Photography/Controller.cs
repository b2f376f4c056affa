/*
 * Runs the photography scene. On start it turns off the shared EventActivator until the Show
 * timeline stops, then turns it on again. It forwards denied permission to the presenter and goes
 * back to the previous scene when the photography dialog scene unloads. It also provides the
 * web-cam init trigger (permission allowed, after a delay) and the play trigger (init finished).
 * ViewExtension lets every view in this namespace reach the same presenter through the Controller
 * singleton.
 */
using JalsaTia.Obdara.Application;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UniRx.Triggers;
using UniRx;
using System;
using CAFU.WebCam.Presentation.Presenter;
using UnityModule;
using CAFU.WebCam.Domain.Structure.Presentation;
using ExtraUniRx;
using Zenject;

namespace JalsaTia.Obdara.Presentation.View.Photography
{
    public class Controller :
        Controller<Controller, PhotographyPresenter, PhotographyPresenter.Factory>,
        IInitializeWebCamTrigger,
        IPlayWebCamTrigger
    {
        #region Override

        protected override void OnStart()
        {
            base.OnStart();

            // Held off until the Show timeline's director stops, handled just below.
            EventActivator.Instance.Deactivate();

            // Timeline Event Disposable
            this.GetPresenter()
                .GetPlayableDirector(Application.Enumerate.TimelineName.Photography.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => { EventActivator.Instance.Activate(); })
                .AddTo(this);

            this.GetPresenter()
                .OnDenyAsObservable()
                .Subscribe(_ => { OnDeny(); })
                .AddTo(this);

            this.GetPresenter()
                .OnUnloadPhotographyDialogSceneAsObservable()
                .Subscribe(_ => { this.GetPresenter().MovePreviousScene(); })
                .AddTo(this);

            // Called only after all the subscriptions above, so they are in place before the scene
            // starts.
            this.GetPresenter()
                .StartScene();
        }

        #endregion

        #region Zenject

        [Inject] private WebCamEvents WebCamEvents { get; set; }

        IObservable<UniRx.Unit> CAFU.WebCam.Presentation.Presenter.IInitializeWebCamTrigger.TriggerAsObservable()
        {
            // Android waits 1 second after permission is allowed before starting the camera; every
            // other platform waits 0 seconds.
            var time = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android ? 1.0f : 0.0f;

            return this.GetPresenter()
                .OnAllowAsObservable()
                .Delay(TimeSpan.FromSeconds(time))
                ;
        }


        IObservable<UniRx.Unit> CAFU.WebCam.Presentation.Presenter.IPlayWebCamTrigger.TriggerAsObservable()
        {
            // Play starts only after web-cam initialisation is done, so the init and play triggers
            // run in that order.
            return WebCamEvents.Initialize.WhenDid().AsUnitObservable();
        }

        #endregion

        private void OnDeny()
        {
            this.GetPresenter().OnDeny();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is not used. Every caller gets the presenter held by the static
        /// Controller.Instance, so this only works while the photography Controller exists.
        /// </summary>
        public static PhotographyPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
