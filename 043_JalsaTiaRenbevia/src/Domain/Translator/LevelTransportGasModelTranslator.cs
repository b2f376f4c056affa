/*
 * Wraps a level number and its TransportGasEntity into a LevelTransportGasModel, passing both
 * values through unchanged and in order.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class LevelTransportGasModelTranslator : IModelTranslator<int, TransportGasEntity, ILevelTransportGasModel>
    {
        public ILevelTransportGasModel Translate(int entity1, TransportGasEntity entity2)
        {
            return new LevelTransportGasModel(entity1, entity2);
        }
    }
}
