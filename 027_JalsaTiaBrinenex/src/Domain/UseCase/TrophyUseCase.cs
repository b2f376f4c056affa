/*
 * Builds the list of trophy models by reading the trophy list entity from a generic repository and
 * translating each element with the trophy model translator.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.Translator;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class TrophyUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<TrophyUseCase>
        {
            protected override void Initialize(TrophyUseCase instance)
            {
                base.Initialize(instance);

                instance.TrophyListRepository = new GenericRepository<TrophyListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.TrophyModelTranslator = new TrophyModelTranslator();
            }
        }

        private IGenericRepository<TrophyListEntity> TrophyListRepository { get; set; }
        private TrophyModelTranslator TrophyModelTranslator { get; set; }

        public IEnumerable<ITrophyModel> GetTrophyModelList()
        {
            var entity = TrophyListRepository.GetEntity();
            // Elements are passed whole to the translator, not as pair values. ToList runs every
            // translation once per call instead of on each enumeration by the caller.
            return entity.List.Select(x => TrophyModelTranslator.Translate(x)).ToList();
        }
    }
}
