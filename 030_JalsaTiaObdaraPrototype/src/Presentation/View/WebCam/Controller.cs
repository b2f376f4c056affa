/*
 * Drives the permission flow from the scene. It raises a request on Start and again whenever the
 * application regains focus, and it stops the focus-driven requests after the first acceptance.
 * Results come back through its accept and reject subjects. The first accept also acts as the
 * library's trigger to initialize the webcam.
 */
using ExtraUniRx;
using JalsaTia.Obdara.Prototype.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Prototype.Presentation.View.WebCam
{
    public class Controller : MonoBehaviour, CAFU.WebCam.Presentation.Presenter.IInitializeWebCamTrigger,
        IPermissionRequestSender, IPermissionResultReceiver
    {
        public ISubject<Unit> OnAcceptSubject { get; } = new Subject<Unit>();
        public ISubject<Unit> OnRejectSubject { get; } = new Subject<Unit>();

        ISubject<Unit> OnPermissionRequestSubject { get; } = new Subject<Unit>();

        private void Start()
        {
            // A plain Subject keeps no value for later subscribers, so this first request reaches
            // only the subscribers present when Start runs.
            OnPermissionRequestSubject.OnNext(Unit.Default);
            // Disposing this subscription on the first acceptance stops later focus gains from
            // asking again. AddTo also ends it when the component is destroyed.
            var requestPermissionDisposable = Observable.EveryApplicationFocus()
                .Where(x => x == true)
                .Subscribe(_ => OnPermissionRequestSubject.OnNext(Unit.Default))
                .AddTo(this);

            (this as IPermissionResultReceiver).OnAcceptSubject.Take(1)
                .Subscribe(_ => requestPermissionDisposable.Dispose());
        }

        IObservable<Unit> IPermissionRequestSender.RequestAsObservable()
        {
            return OnPermissionRequestSubject;
        }

        IObservable<Unit> CAFU.WebCam.Presentation.Presenter.IInitializeWebCamTrigger.TriggerAsObservable()
        {
            // Take(1) makes webcam initialization fire only once, on the first acceptance, even if
            // a later request is accepted again.
            return (this as IPermissionResultReceiver).OnAcceptSubject.Take(1);
        }
    }
}
