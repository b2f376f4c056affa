/*
 * A presenter contract used by the initialize use case: a stream of permission requests, plus
 * callbacks to report acceptance or rejection.
 */
using CAFU.Core.Presentation.Presenter;
using System;
using UniRx;

namespace JalsaTia.Obdara.Prototype.Domain.UseCase
{
    public interface IPermissionHandlable : IPresenter
    {
        IObservable<Unit> RequestAsObservable();

        void Accept();

        void Reject();
    }
}
