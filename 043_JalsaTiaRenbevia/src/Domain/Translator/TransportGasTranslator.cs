/*
 * Copies the three house counts into a new TransportGasModel, whose constructor generates the
 * random house layout. Each Translate call therefore yields a freshly randomized arrangement from
 * the same entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class TransportGasTranslator : IModelTranslator<TransportGasEntity, ITransportGasModel>
    {
        public ITransportGasModel Translate(TransportGasEntity entity)
        {
            return new TransportGasModel(
                entity.CountHouseTop,
                entity.CountHouseBottom,
                entity.FirstViewHouseCount
            );
        }
    }
}
