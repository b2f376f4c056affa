/*
 * Lets the player tap the dough to advance a step. Each pointer down switches off the shared event
 * activator, taps are debounced, and the presenter's step-finish stream switches the activator
 * back on.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using System;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Step
{
    public class Dough : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            Singleton<EventActivator>.Instance.Deactivate();

            this.OnPointerDownAsObservable()
                .Do(_ => 
                {
                    Singleton<EventActivator>.Instance.Deactivate();

                })
                .Throttle(TimeSpan.FromSeconds(0.3f))
                .Subscribe(_ =>
                {
                    // Throttle passes a tap only after 0.3 s with no further tap. For example,
                    // taps at 0, 0.1 and 0.2 s produce one DoughStep at 0.5 s.
                    this.GetPresenter().DoughStep();
                })
                .AddTo(this);

            this.GetPresenter()
                .DoughStepFinishAsObservable()
                .Subscribe(__ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
