/*
 * A use case exposing a Unit stream that subscribers watch for the end of initialization.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using System;

    using CAFU.Core.Domain.UseCase;

    using UniRx;

    public interface IInitializeUseCase : IUseCase
    {
        IObservable<Unit> OnFinishInitializeAsObservable { get; }
    }
}
