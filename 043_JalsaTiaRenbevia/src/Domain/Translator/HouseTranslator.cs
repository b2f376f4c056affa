using System;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class HouseTranslator : IModelTranslator<int, HouseType, Func<HouseHollowEntity>,
        Func<HouseDropGasCorrectEntity>, IHouseModel>
    {
        public IHouseModel Translate(
            int entity1,
            HouseType entity2, 
            Func<HouseHollowEntity> entity3,
            Func<HouseDropGasCorrectEntity> entity4
        )
        {
            // Sprite lookups stay deferred; each read reinvokes the entity function and casts to
            // the pair entity.
            return new HouseModel(
                entity1,
                entity2,
                () => ((GenericPairEntity<HouseType, Sprite, HouseType, Sprite>) entity3.Invoke()).Value,
                () => ((GenericPairEntity<HouseType, Sprite, HouseType, Sprite>) entity4.Invoke()).Value
            );
        }
    }
}
