/*
 * Runs the malt-catch game scene's startup. It turns off multi-touch, switches the EventActivator
 * singleton off, starts the scene and plays its music. It then ties the activator to the timer, so
 * input stays off until the timer starts and goes off again when it finishes. At that point the
 * presenter's Finish is called. ViewExtension lets any IView in this namespace reach this scene's
 * presenter through the controller's static Instance.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter.MaltCatch;
using JalsaTia.Norterel.Presentation.View.Common;
using UniRx;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class Controller : Controller<Controller, MaltCatchPresenter, MaltCatchPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            // Events start off; only the timer-started subscription below turns them back on.
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().StartScene();
            this.GetPresenter().PlayMusic(Norterel.Application.MusicName.MaltCatch);

            this.GetPresenter<ITimerPresenter>().GetTimerStartedAsObservable()
                .Subscribe(_ => {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            this.GetPresenter<ITimerPresenter>().GetTimerFinishedObservable()
                .Subscribe(_ => {
                    Singleton<EventActivator>.Instance.Deactivate();
                    this.GetPresenter().Finish();
                })
                .AddTo(this);
        }
    }

    public static class ViewExtension
    {
        public static MaltCatchPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, MaltCatchPresenter, MaltCatchPresenter.Factory>.Instance.Presenter;
        }
    }
}
