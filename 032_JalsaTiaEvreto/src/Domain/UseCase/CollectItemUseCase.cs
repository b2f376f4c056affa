/*
 * Supplies a random collectable item model. GetCollectItemModelList reads the item list entity,
 * translates the value of each entry and materializes the list. GetCollectItemModelRandomly then
 * picks one element from it. The list is rebuilt on each pick.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using System.Linq;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class CollectItemUseCase : ICollectItemUseCase, ISingletonUseCase
    {
        private IGenericRepository<CollectItemListEntity> CollectItemListRepository { get; set; }

        private CollectItemModelTranslator CollectItemModelTranslator { get; set; }

        public class Factory : DefaultUseCaseFactory<CollectItemUseCase>
        {
            protected override void Initialize(CollectItemUseCase instance)
            {
                base.Initialize(instance);
                instance.CollectItemListRepository = new GenericRepository<CollectItemListEntity>.Factory().Create();
                instance.CollectItemModelTranslator = new CollectItemModelTranslator();
            }
        }

        private IEnumerable<ICollectItemModel> GetCollectItemModelList()
        {
            // Each pair's Value is translated and its key dropped. ToList materializes the models
            // before the random pick.
            return CollectItemListRepository.GetEntity().List.Select(itemPair =>
                CollectItemModelTranslator.Translate(itemPair.Value)).ToList();
        }

        public ICollectItemModel GetCollectItemModelRandomly()
        {
            // Picks from a freshly built list, so no earlier pick affects this one.
            return GetCollectItemModelList().Random();
        }
    }
}
