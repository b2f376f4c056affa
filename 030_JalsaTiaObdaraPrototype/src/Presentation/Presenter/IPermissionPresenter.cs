/*
 * View-side permission contracts. Senders emit request events, and the receiver exposes subjects
 * that the presenter pushes accept or reject signals into.
 */
using CAFU.Core.Presentation.View;
using System;
using UniRx;

namespace JalsaTia.Obdara.Prototype.Presentation.Presenter
{
    public interface IPermissionRequestSender : IView
    {
        IObservable<Unit> RequestAsObservable();
    }
    public interface IPermissionResultReceiver : IView
    {
        ISubject<Unit> OnAcceptSubject { get; }
        ISubject<Unit> OnRejectSubject { get; }
    }

}
