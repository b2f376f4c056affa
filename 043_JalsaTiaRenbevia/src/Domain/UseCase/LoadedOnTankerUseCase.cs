/*
 * Relays a signal that the tanker begins to move. Calling OnBeginMoveTanker pushes a data-less
 * Unit through a subject, and everything subscribed to OnBeginMoveTankerAsObservable receives it.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class LoadedOnTankerUseCase : ILoadedOnTankerUseCase
    {
        public class Factory : DefaultUseCaseFactory<LoadedOnTankerUseCase>
        {
            protected override void Initialize(LoadedOnTankerUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        private Subject<Unit> OnBeginMoveTankerSubject { get; } = new Subject<Unit>();
        /// <summary>
        /// Outside code gets the subject typed as IObservable, which offers subscribing but no
        /// OnNext.
        /// </summary>
        public IObservable<Unit> OnBeginMoveTankerAsObservable => OnBeginMoveTankerSubject;

        public void OnBeginMoveTanker()
        {
            OnBeginMoveTankerSubject.OnNext(Unit.Default);
        }
    }
}
