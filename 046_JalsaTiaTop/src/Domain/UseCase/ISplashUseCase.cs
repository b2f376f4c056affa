/*
 * A splash use case with three action methods and two Unit streams: one signals readiness to load
 * main content, the other signals the start of the transition.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using System;

    using UniRx;

    using CAFU.Core.Domain.UseCase;

    public interface ISplashUseCase : IUseCase
    {
        IObservable<Unit> OnReadyToLoadMainAsObservable { get; }

        IObservable<Unit> OnBeginTransitionAsObservable { get; }

        void FinishInitialize();

        void FinishSplash();

        void BeginTransition();
    }
}
