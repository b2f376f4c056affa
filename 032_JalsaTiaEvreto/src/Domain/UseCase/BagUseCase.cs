/*
 * Supplies a random bag model from the bag list data. GetBagModelList reads the repository entity,
 * translates each entry's value into a bag model and materializes the result. GetBagModelRandomly
 * then picks one element. The list is rebuilt on every call, so nothing is cached between picks.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class BagUseCase : ISingletonUseCase
    {
        private IGenericRepository<BagListEntity> BagListRepository { get; set; }

        private BagModelTranslator BagModelTranslator { get; set; }

        public class Factory : DefaultUseCaseFactory<BagUseCase>
        {
            protected override void Initialize(BagUseCase instance)
            {
                base.Initialize(instance);
                instance.BagListRepository = new GenericRepository<BagListEntity>.Factory().Create();
                instance.BagModelTranslator = new BagModelTranslator();
            }
        }

        private IEnumerable<IBagModel> GetBagModelList()
        {
            // Only the Value of each list pair is translated; the keys are ignored.
            return BagListRepository.GetEntity().List.Select(bagPair =>
                BagModelTranslator.Translate(bagPair.Value)).ToList();
        }

        public IBagModel GetBagModelRandomly()
        {
            return GetBagModelList().Random();
        }
    }
}
