/*
 * Bridges the views and the use case. It merges request events from every injected sender into one
 * stream and forwards each result to the single receiver's accept or reject subject.
 */
using JalsaTia.Obdara.Prototype.Domain.UseCase;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Zenject;

namespace JalsaTia.Obdara.Prototype.Presentation.Presenter
{
    public class RuntimePermissionPresenter : IPermissionHandlable
    {
        [Inject]
        IEnumerable<IPermissionRequestSender> RequestSenders { get; set; }

        [Inject]
        IPermissionResultReceiver ResultReceiver { get; set; }

        /// <summary>
        /// After merging, a request from any sender reaches the use case; with no senders, the
        /// merged stream emits nothing.
        /// </summary>
        public IObservable<Unit> RequestAsObservable()
            => RequestSenders
            .Select(x => x.RequestAsObservable())
            .Merge();

        public void Accept()
            => ResultReceiver.OnAcceptSubject.OnNext(Unit.Default);

        public void Reject()
            => ResultReceiver.OnRejectSubject.OnNext(Unit.Default);
    }
}
