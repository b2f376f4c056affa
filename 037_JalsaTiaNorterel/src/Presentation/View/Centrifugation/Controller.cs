/*
 * Runs the centrifugation scene: on start it turns off multi-touch, deactivates input events,
 * queues looping music and starts the scene through the presenter. Input is turned on when the
 * timer reports it has started, and turned off again, followed by the presenter's Finish, when the
 * timer finishes. Views get this scene's presenter through the extension method.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.Centrifugation
{
    public class Controller : Controller<Controller, CentrifugationPresenter, CentrifugationPresenter.Factory>
    {
        /// <summary>
        /// It will be called when MonoBehaviour#Start is invoked.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            // Events stay off until the timer-started subscription below activates them, so input
            // before the timer runs is not handled.
            Singleton<EventActivator>.Instance.Deactivate();

            this.GetPresenter()
                .PlayMusic(MusicName.Centrifugation, isLoop: true, queue: true);

            this.GetPresenter()
                .StartScene();

            // Both timer subscriptions are tied to this controller with AddTo, so they end when it
            // is destroyed.
            this.GetPresenter<ITimerPresenter>()
                .GetTimerStartedAsObservable()
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);

            this.GetPresenter<ITimerPresenter>()
                .GetTimerFinishedObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Deactivate();
                    // Events are deactivated before Finish so no further input is handled while
                    // the scene finishes.
                    this.GetPresenter().Finish();
                })
                .AddTo(this);
        }
    }

    public static class ViewExtension
    {
        public static CentrifugationPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
