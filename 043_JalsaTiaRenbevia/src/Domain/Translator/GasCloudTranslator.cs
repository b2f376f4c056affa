using System;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class GasCloudTranslator : IModelTranslator<
            GasCloudType,
            Func<GasCloudDirectionRightEntity>,
            Func<GasCloudDirectionLeftEntity>,
            IGasCloudModel>
    {
        public GasCloudTranslator()
        {
        }
        
        /// <summary>
        /// The entity functions are captured, not called, so the pair entities are fetched and cast
        /// each time a sprite is read.
        /// </summary>
        public IGasCloudModel Translate(GasCloudType entity1, Func<GasCloudDirectionRightEntity> entity2, Func<GasCloudDirectionLeftEntity> entity3)
        {
            return new GasCloudModel(
                entity1,
                () => ((GenericPairEntity<GasCloudType, Sprite, GasCloudType, Sprite>) entity2.Invoke()).Value,
                () => ((GenericPairEntity<GasCloudType, Sprite, GasCloudType, Sprite>) entity3.Invoke()).Value
            );
        }
    }
}
