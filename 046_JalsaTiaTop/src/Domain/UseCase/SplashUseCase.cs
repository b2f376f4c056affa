/*
 * Relays splash-sequence signals through UniRx subjects: callers invoke FinishSplash and
 * BeginTransition, and subscribers react through OnReadyToLoadMainAsObservable and
 * OnBeginTransitionAsObservable respectively.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Top.Domain.UseCase
{
    public class SplashUseCase : ISplashUseCase
    {
        /// <summary>
        /// Subjects are hot, so a subscriber attached after a signal fires does not receive it;
        /// subscribe before the matching method is called.
        /// </summary>
        private Subject<Unit> FinishSplashSubject { get; } = new Subject<Unit>();
        private Subject<Unit> FinishInitializeSubject { get; } = new Subject<Unit>();
        private Subject<Unit> BeginTransitionSubject { get; } = new Subject<Unit>();

        public IObservable<Unit> OnReadyToLoadMainAsObservable => FinishSplashSubject;
        public IObservable<Unit> OnBeginTransitionAsObservable => BeginTransitionSubject;

        public void FinishInitialize() => FinishInitializeSubject.OnNext(Unit.Default);

        public void FinishSplash() => FinishSplashSubject.OnNext(Unit.Default);

        public void BeginTransition() => BeginTransitionSubject.OnNext(Unit.Default);

        public class Factory : DefaultUseCaseFactory<SplashUseCase>
        {
        }
    }
}
