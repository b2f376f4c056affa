/*
 * Builds an IPersonModel for one PersonType from five entity factories. Each factory is wrapped in
 * a lambda that calls it and returns its Value only when the model invokes that lambda. The
 * translator caches nothing, so every invocation calls the supplied factory again.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Domain.Translator;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Data.Entity;
using UnityEngine;
using CAFU.Generics.Domain.Repository;

namespace JalsaTia.SolnoNex.Domain.Translator
{
    public class FamilyTranslator : IModelTranslator<PersonType, Func<FamilyOrderPrefabEntity>, Func<FamilyIconNormalImageEntity>, Func<FamilyIconAimImageEntity>, Func<FamilyIconBowlImageEntity>, Func<FamilyClothColorEntity>, IPersonModel>
    {
        public IPersonModel Translate(PersonType entity1,
                                          Func<FamilyOrderPrefabEntity> entity2,
                                          Func<FamilyIconNormalImageEntity> entity3,
                                          Func<FamilyIconAimImageEntity> entity4,
                                          Func<FamilyIconBowlImageEntity> entity5,
                                          Func<FamilyClothColorEntity> entity6)
        {
            // None of the entity factories are called here. A failing or missing entity therefore
            // surfaces when the model first reads that value, not during Translate.
            return new PersonModel(entity1,
                                    ()=> entity2().Value,
                                    ()=> entity3().Value,
                                    ()=> entity4().Value,
                                    ()=> entity5().Value,
                                    ()=> entity6().Value);
        }
    }
}
