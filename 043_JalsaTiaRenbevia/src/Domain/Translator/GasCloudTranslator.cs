using System;
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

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
        /// The entity functions are captured, not called, so the pair entities are fetched each
        /// time a sprite is read.
        /// </summary>
        public IGasCloudModel Translate(GasCloudType entity1, Func<GasCloudDirectionRightEntity> entity2, Func<GasCloudDirectionLeftEntity> entity3)
        {
            return new GasCloudModel(
                entity1,
                () => entity2.Invoke().Value,
                () => entity3.Invoke().Value
            );
        }
    }
}
