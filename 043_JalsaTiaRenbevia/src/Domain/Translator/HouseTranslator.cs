/*
 * Builds a HouseModel from an area index, a house type and two entity getters, passing them
 * through in that order. The getters are not called during Translate, so a missing entity only
 * shows up when a sprite is read.
 */
using System;
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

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
            // Sprite lookups stay deferred; each read reinvokes the entity function.
            return new HouseModel(
                entity1,
                entity2,
                () => entity3.Invoke().Value,
                () => entity4.Invoke().Value
            );
        }
    }
}
