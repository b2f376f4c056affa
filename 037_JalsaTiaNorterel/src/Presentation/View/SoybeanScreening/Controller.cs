/*
 * Runs the soybean screening scene from its controller. On start it turns on multi-touch, starts
 * the scene through the presenter and plays the scene's music. It then links the shared
 * EventActivator to the timer: the activator is activated when the timer starts, and deactivated
 * when the timer ends, just before the presenter is told to finish.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening;
using UniRx;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, SoybeanScreeningPresenter, SoybeanScreeningPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // Multi-touch lets more than one touch be reported at once, so separate soybeans can
            // be dragged by separate fingers at the same time.
            Input.multiTouchEnabled = true;

            this.GetPresenter().StartScene();

            this.GetPresenter()
                .PlayMusic(MusicName.SoybeanScreening, true, true);

            this.GetPresenter<ITimerPresenter>().GetTimerStartedAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            // Deactivation comes before Finish. Both timer subscriptions are disposed with this
            // controller through AddTo.
            this.GetPresenter<ITimerPresenter>().GetTimerFinishedObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Deactivate();
                    this.GetPresenter().Finish();
                })
                .AddTo(this);
        }
    }
}
