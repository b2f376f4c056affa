/*
 * Reports when initialization finishes by exposing the ready stream of a ReadyStateModel created
 * in the nested factory.
 */
using System;
using ModelReadyState = JalsaTia.Top.Domain.Model;
using UniRx;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Top.Domain.UseCase
{

    public class InitializeUseCase : IInitializeUseCase
    {

        public class Factory : DefaultUseCaseFactory<InitializeUseCase>
        {
            protected override void Initialize(InitializeUseCase instance)
            {
                base.Initialize(instance);
                instance.ReadyStateModel = new DefaultModelFactory<ModelReadyState.ReadyStateModel>().Create();
            }
        }

        private ModelReadyState.IReadyStateModel ReadyStateModel { get; set; }

        /// <summary>
        /// The model is set only by the factory, so instances built another way have nothing to
        /// read here.
        /// </summary>
        public IObservable<Unit> OnFinishInitializeAsObservable => ReadyStateModel.OnReadyAsObservable;

    }
}
