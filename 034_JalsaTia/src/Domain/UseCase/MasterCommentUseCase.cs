/*
 * Supplies master comment models: the Factory wires a generic repository over the comment list
 * entity and a translator, the list method maps each stored entry through that translator, and the
 * random pick draws one model from the mapped sequence.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using Domain.Model;
using Domain.Translator;
using ExtraLinq;
using JalsaTia.Dalrevel.Data.Entity;
using UnityEngine;

namespace Domain.UseCase
{
    /// <inheritdoc />
    public class MasterCommentUseCase : IMasterCommentUseCase
    {
        public class Factory : DefaultUseCaseFactory<MasterCommentUseCase>
        {
            protected override void Initialize(MasterCommentUseCase instance)
            {
                base.Initialize(instance);
                // The repository and translator are assigned only here, so an instance built
                // without this Factory has both null and every call fails.
                instance.MasterCommentListRepository =
                    new GenericRepository<MasterCommentListEntity, GenericEntityContainerDataStore.DefaultResolver>.Factory()
                        .Create();
                instance.MasterCommentModelTranslator =
                    new MasterCommentModelTranslator();
            }
        }

        private GenericRepository<MasterCommentListEntity, GenericEntityContainerDataStore.DefaultResolver>
            MasterCommentListRepository { get; set; }

        private MasterCommentModelTranslator MasterCommentModelTranslator
        {
            get;
            set;
        }

        /// <inheritdoc />
        public IEnumerable<IMasterCommentModel> GetMasterCommentModelList()
        {
            // Select is lazy: the entity is fetched now, but each enumeration of the result
            // translates every entry again.
            return MasterCommentListRepository.GetEntity().List.Select(x => { return MasterCommentModelTranslator.Translate(x); });
        }

        public IMasterCommentModel GetMasterCommentModelRandomly()
        {
            return GetMasterCommentModelList().Random();
        }
    }
}
