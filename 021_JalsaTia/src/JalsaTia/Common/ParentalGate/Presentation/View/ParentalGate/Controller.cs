/*
 * Scene controller that owns the gate presenter and switches the shared EventActivator during
 * transitions. The activator is deactivated at start, activated once the gate is shown,
 * deactivated while hiding, and activated again when hidden. Escape closes the gate at most once,
 * and destroying the controller runs the caller's close callback through the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class Controller : Controller<Controller, ParentalGatePresenter, ParentalGatePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Singleton<EventActivator>.Instance.Deactivate();
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Take(1)
                .Subscribe(_ => this.GetPresenter().Close())
                .AddTo(this);
            this.GetPresenter().OnShownAsObservable().Subscribe(_ => Singleton<EventActivator>.Instance.Activate());
            this.GetPresenter().OnHideAsObservable().Subscribe(_ => Singleton<EventActivator>.Instance.Deactivate());
            this.GetPresenter().OnHiddenAsObservable().Subscribe(_ => Singleton<EventActivator>.Instance.Activate());
        }
        
        protected override void OnDestroy()
        {
            this.GetPresenter().OnClose();
            base.OnDestroy();
        }
    }
}
