/*
 * Builds a person model for a given person type by handing a translator deferred lookups into five
 * data repositories: an order prefab, three icon images and a cloth color. The cloth color is the
 * only value kept between calls. It is picked at random from the person's color list the first
 * time it is needed and then reused, so a person keeps the same color for the life of this
 * instance. The nested Factory wires the translator and repositories into a new instance and then
 * creates the color cache.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.DataStore;
using ExtraLinq;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Translator;
using JalsaTia.SolnoNex.Data.Entity;
using CAFU.Generics.Domain.Repository;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class FamilyUseCase : ISingletonUseCase
    {
        private FamilyTranslator FamilyTranslator { get; set; }

        private IGenericRepository<FamilyOrderPrefabEntityList> FamilyOrderPrefabRepository { get; set; }

        private IGenericRepository<FamilyIconNormalImageEntityList> FamilyIconNormalImageRepository { get; set; }

        private IGenericRepository<FamilyIconAimImageEntityList> FamilyIconAimImageRepository { get; set; }

        private IGenericRepository<FamilyIconBowlImageEntityList> FamilyIconBowlImageRepository { get; set; }

        private IGenericRepository<FamilyClothColorListEntityList> FamilyClothColorRepository { get; set; }

        /// <summary>
        /// Per-person cache of the chosen cloth color. It is created empty by Initialize, so
        /// GetPersonModel must not run before the Factory has finished.
        /// </summary>
        private Dictionary<PersonType, FamilyClothColorEntity> FamilyClothColorMap { get; set; }

        /// <summary>
        /// Each lambda defers a repository read until the translator invokes it. The person type is
        /// captured so every lookup is keyed by the same person.
        /// </summary>
        public IPersonModel GetPersonModel(PersonType personType)
        {
            return FamilyTranslator.Translate(personType,
                () => FamilyOrderPrefabRepository.GetEntity().GetChildEntity(personType),
                () => FamilyIconNormalImageRepository.GetEntity().GetChildEntity(personType),
                () => FamilyIconAimImageRepository.GetEntity().GetChildEntity(personType),
                () => FamilyIconBowlImageRepository.GetEntity().GetChildEntity(personType),
                () =>
                {
                    // Picks a color when the person has no entry or a null entry. For example, the
                    // first call for a type stores a random entry from its list, and later calls
                    // skip this branch and return that same entity.
                    if (!(FamilyClothColorMap.ContainsKey(personType) && (FamilyClothColorMap[personType] != null)))
                    {
                        FamilyClothColorMap[personType] = FamilyClothColorRepository.GetEntity().GetChildEntity(personType).Value.Random();
                    }

                    return FamilyClothColorMap[personType];
                });
        }

        private void Initialize()
        {
            this.FamilyClothColorMap = new Dictionary<PersonType, FamilyClothColorEntity>();
        }

        public class Factory : DefaultUseCaseFactory<FamilyUseCase>
        {
            protected override void Initialize(FamilyUseCase instance)
            {
                base.Initialize(instance);

                // Runs after base.Initialize so the default setup has already been applied before
                // the dependencies are assigned.
                instance.FamilyTranslator = new DefaultTranslatorFactory<FamilyTranslator>().Create();
                instance.FamilyOrderPrefabRepository = new GenericRepository<FamilyOrderPrefabEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyIconNormalImageRepository = new GenericRepository<FamilyIconNormalImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyIconAimImageRepository = new GenericRepository<FamilyIconAimImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyIconBowlImageRepository = new GenericRepository<FamilyIconBowlImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FamilyClothColorRepository = new GenericRepository<FamilyClothColorListEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                // Called last; it only creates the color map, which GetPersonModel reads.
                instance.Initialize();
            }
        }
    }
}
