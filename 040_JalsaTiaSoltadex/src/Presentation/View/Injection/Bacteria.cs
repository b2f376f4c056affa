/*
 * Marks the end of disinfection. The first dispatch-end event from this object's GeneralDispatcher
 * pushes a value into the presenter's EndDisinfectionSubject, which the injection controller waits
 * on before it starts the injection.
 */
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.Injection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule.AnimationEventDispatcher;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;

namespace Jalsatia.Soltadex.Presentation.View.Injection
{
    public class Bacteria : UIBehaviour
        , IView
    {
        protected override void Start()
        {
            base.Start();

            var presenter = this.GetPresenter<InjectionPresenter>();

            GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.EndDisinfectionSubject.OnNext(Unit.Default);
                })
                .AddTo(this);
        }
    }
}
