/*
 * Provides skewer models read from a generic repository: each entry's Value goes through the
 * translator into a materialized list. The lookup, random and three-pick methods all build on that
 * list, which is rebuilt from the repository on every call.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using Domain.Model;
using Domain.Translator;
using ExtraLinq;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;

namespace Domain.UseCase
{
    /// <inheritdoc />
    public class SkewerUseCase : ISkewerUseCase
    {
        public class Factory : DefaultUseCaseFactory<SkewerUseCase>
        {
            protected override void Initialize(SkewerUseCase instance)
            {
                base.Initialize(instance);
                instance.SkewerListRepository =
                    new GenericRepository<SkewerListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.SkewerModelTranslator = new SkewerModelTranslator();
            }
        }

        private SkewerModelTranslator SkewerModelTranslator { get; set; }

        private GenericRepository<SkewerListEntity, GenericEntityContainerDataStore.DefaultResolver> SkewerListRepository { get; set; }

        /// <inheritdoc />
        public IEnumerable<ISkewerModel> GetSkewerModelList()
        {
            return SkewerListRepository.GetEntity().List.Select(skewerPair => { return SkewerModelTranslator.Translate(skewerPair.Value); })
                .ToList();
        }

        /// <inheritdoc />
        public ISkewerModel GetSkewerModel(SkewerType type)
        {
            // First throws InvalidOperationException when no skewer has the requested type.
            return GetSkewerModelList().First(skewer => skewer.Type == type);
        }

        /// <inheritdoc />
        public ISkewerModel GetSkewerModelRandomly()
        {
            return GetSkewerModelList().Random();
        }

        /// <inheritdoc />
        public IEnumerable<ISkewerModel> GetThreeSkewerModelListRandomly()
        {
            // Shuffling before taking the first three gives three different entries in random
            // order; GetRange throws ArgumentException when the list holds fewer than three, e.g.
            // with two skewers the range 0..3 is out of bounds.
            return GetSkewerModelList().Shuffle().ToList().GetRange(0, 3);
        }
    }
}
