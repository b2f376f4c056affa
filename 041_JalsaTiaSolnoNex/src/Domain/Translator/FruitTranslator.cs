/*
 * Turns a FruitType and four entity factories into an IFruitModel. Each factory is wrapped in a
 * lambda that unwraps the entity's Value on demand, so no entity is fetched while translating.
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
    public class FruitTranslator : IModelTranslator<FruitType, Func<FruitOrderImageEntity>, Func<FruitDropButtonImageEntity>, Func<FruitDropFruitImageEntity>, Func<FruitEatingImageEntity>, IFruitModel>
    {
        public IFruitModel Translate(FruitType entity1,
                                          Func<FruitOrderImageEntity> entity2,
                                          Func<FruitDropButtonImageEntity> entity3,
                                          Func<FruitDropFruitImageEntity> entity4,
                                          Func<FruitEatingImageEntity> entity5)
        {
            // Because the factories run only inside these lambdas, an entity lookup error appears
            // at the model's later read rather than here. Repeated reads call the factory again.
            return new FruitModel(entity1,
                                    ()=> entity2().Value,
                                    ()=> entity3().Value,
                                    ()=> entity4().Value,
                                    ()=> entity5().Value);
        }
    }
}
