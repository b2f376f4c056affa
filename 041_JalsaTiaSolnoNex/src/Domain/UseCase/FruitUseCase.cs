/*
 * Builds a fruit model for a given fruit type by passing a translator four deferred lookups, one
 * per image repository: order, drop button, dropped fruit and eating. The instance keeps no state
 * beyond its translator and repositories, which the nested Factory assigns after base
 * initialization.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Translator;
using JalsaTia.SolnoNex.Data.Entity;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class FruitUseCase : IUseCase
    {
        private FruitTranslator FruitTranslator { get; set; }

        private IGenericRepository<FruitOrderImageEntityList> FruitOrderImageRepository { get; set; }

        private IGenericRepository<FruitDropButtonImageEntityList> FruitDropButtonImageRepository { get; set; }

        private IGenericRepository<FruitDropFruitImageEntityList> FruitDropFruitImageRepository { get; set; }

        private IGenericRepository<FruitEatingImageEntityList> FruitEatingImageRepository { get; set; }

        /// <summary>
        /// Passes delegates rather than entities. Each repository is read only when the translator
        /// invokes that delegate, and the fruit type captured here keys every lookup.
        /// </summary>
        public IFruitModel GetFruitModel(FruitType fruitType)
        {
            return FruitTranslator.Translate(fruitType,
                () => FruitOrderImageRepository.GetEntity().GetChildEntity(fruitType),
                () => FruitDropButtonImageRepository.GetEntity().GetChildEntity(fruitType),
                () => FruitDropFruitImageRepository.GetEntity().GetChildEntity(fruitType),
                () => FruitEatingImageRepository.GetEntity().GetChildEntity(fruitType));
        }

        public class Factory : DefaultUseCaseFactory<FruitUseCase>
        {
            protected override void Initialize(FruitUseCase instance)
            {
                // This factory has no Initialize step. Once the translator and four repositories
                // are assigned, the instance is ready to use.
                base.Initialize(instance);

                instance.FruitTranslator = new DefaultTranslatorFactory<FruitTranslator>().Create();
                instance.FruitOrderImageRepository = new GenericRepository<FruitOrderImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FruitDropButtonImageRepository = new GenericRepository<FruitDropButtonImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FruitDropFruitImageRepository = new GenericRepository<FruitDropFruitImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FruitEatingImageRepository = new GenericRepository<FruitEatingImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
    }
}
