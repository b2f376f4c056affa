/*
 * A singleton readiness contract that pairs a Ready method with a Unit stream for observers.
 */
namespace JalsaTia.Top.Domain.Model
{
    using System;

    using UniRx;

    using CAFU.Core.Domain.Model;

    public interface IReadyStateModel : ISingletonModel
    {
        IObservable<Unit> OnReadyAsObservable { get; }

        void Ready();
    }
}
