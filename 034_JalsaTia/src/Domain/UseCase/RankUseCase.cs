/*
 * Answers rank questions for a point total by reading the rank list from a generic repository,
 * translating each entry's Value into a rank model, and searching that list in stored order. The
 * current, next and next-next lookups assume entries are in ascending order of RequiredPoint; with
 * ranks needing 0, 100 and 300 and a total of 150, the current rank is 100, the next is 300, and
 * there is no next-next.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using Domain.Model;
using Domain.Translator;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using RankType = JalsaTia.Dalrevel.Application.Enumerate.RankType;

namespace Domain.UseCase
{
    /// <inheritdoc />
    public class RankUseCase : IRankUseCase
    {
        public class Factory : DefaultUseCaseFactory<RankUseCase>
        {
            protected override void Initialize(RankUseCase instance)
            {
                base.Initialize(instance);
                instance.RankListRepository =
                    new GenericRepository<RankListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory()
                        .Create();
                instance.RankModelTranslator = new RankModelTranslator();
            }
        }

        private GenericRepository<RankListEntity, GenericEntityContainerDataStore.DefaultResolver> RankListRepository { get; set; }

        private RankModelTranslator RankModelTranslator { get; set; }

        /// <inheritdoc />
        public IEnumerable<IRankModel> GetRankModelList()
        {
            return RankListRepository.GetEntity().List
                .Select(x => { return RankModelTranslator.Translate(x.Value); });
        }

        /// <inheritdoc />
        public IRankModel GetRankModel(RankType type)
        {
            // First throws InvalidOperationException when no rank has the given type.
            return GetRankModelList().First(x => { return x.Type == type; });
        }

        /// <inheritdoc />
        public IRankModel GetCurrentRankModel(int point)
        {
            // Last with a predicate throws if every rank needs more than point, for example a
            // negative total when the lowest rank needs 0.
            return GetRankModelList().Last(x => { return x.RequiredPoint <= point; });
        }

        /// <inheritdoc />
        public IRankModel GetNextRankModel(int point)
        {
            return GetRankModelList().First(x => { return x.RequiredPoint > point; });
        }

        /// <inheritdoc />
        public IRankModel GetNextNextRankModel(int point)
        {
            // Indexing [1] throws when fewer than two ranks lie above point, so callers check
            // HasNextNextRankModel first.
            return GetRankModelList()
                .Where(x => { return x.RequiredPoint > point; }).ToArray()[1];
        }

        /// <inheritdoc />
        public bool HasNextNextRankModel(int point)
        {
            var rankList = GetRankModelList().Where(x => { return x.RequiredPoint > point; }).ToArray();
            return rankList.Length > 1;
        }
    }
}
