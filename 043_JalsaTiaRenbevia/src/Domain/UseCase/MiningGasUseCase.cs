/*
 * Hands out gas clouds of a random type and counts how many have been picked, signalling when the
 * pick count catches up with the number handed out. GetRandomGasCloud raises the running total. It
 * passes the chosen type to the translator together with two deferred lookups, one for the
 * right-direction entity and one for the left-direction entity of that type. PickedGas raises a
 * reactive counter. OnAllGasCloudPickedAsObservable compares that counter with the total at each
 * emission, so clouds handed out later raise the bar for the next all-picked signal.
 */
using UniRx;
using System;
using JalsaTia.Renbevia.Domain.Translator;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Data.Entity;
using System.Linq;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.Entity;
using ExtraLinq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;

namespace JalsaTia.Renbevia.Domain.UseCase
{
    public class MiningGasUseCase : IMiningGasUseCase
    {
        public class Factory : DefaultUseCaseFactory<MiningGasUseCase>
        {
            protected override void Initialize(MiningGasUseCase instance)
            {
                base.Initialize(instance);

                instance.GasCloudTranslator = new DefaultTranslatorFactory<GasCloudTranslator>().Create();
                instance.GasCloudDirectionLeftRepository = new GenericRepository<GasCloudDirectionLeftEntityList, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.GasCloudDirectionRightRepository = new GenericRepository<GasCloudDirectionRightEntityList, CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                instance.Initialize();
            }
        }

        private GasCloudTranslator GasCloudTranslator { get; set; }
        private IGenericRepository<GasCloudDirectionLeftEntityList> GasCloudDirectionLeftRepository { get; set; }
        private IGenericRepository<GasCloudDirectionRightEntityList> GasCloudDirectionRightRepository { get; set; }
        private int GasCloudTotal { get; set; }
        private ReactiveProperty<int> CountGasPicked { get; set; }

        private void Initialize()
        {
            CountGasPicked = new ReactiveProperty<int>();
        }

        public IGasCloudModel GetRandomGasCloud()
        {
            GasCloudTotal++;
            // Picks one GasCloudType at random by shuffling every value of the enum and taking the
            // first.
            var type = Enum.GetValues(typeof(GasCloudType)).Cast<GasCloudType>().Shuffle().First();
            // The repository lookups are wrapped in lambdas, so the entities are read only if and
            // when the translator calls them, not here.
            return GasCloudTranslator.Translate(type,
                () => GasCloudDirectionRightRepository.GetEntity()
                .GetChildEntity<GasCloudDirectionRightEntity, GasCloudType>(type),
                () => GasCloudDirectionLeftRepository.GetEntity()
                .GetChildEntity<GasCloudDirectionLeftEntity, GasCloudType>(type));
        }

        public IObservable<Unit> OnAllGasCloudPickedAsObservable()
        {
            return CountGasPicked
                .Where(x => x >= GasCloudTotal && GasCloudTotal > 0)
                .AsUnitObservable();
        }

        public void PickedGas()
        {
            CountGasPicked.Value++;
        }

        public IObservable<int> CountGasCloudPickedAsObservable()
        {
            return CountGasPicked
                .Where(x => x > 0)
                .AsObservable();
        }
    }
}
