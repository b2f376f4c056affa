/*
 * Only the two maxima come from the entity. The new model's gauges start at 0, its tap flag at
 * false and its last tapped button at null.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class MashButtonTranslator : IModelTranslator<IMashButtonEntity, IMashButtonModel>
    {
        public IMashButtonModel Translate(IMashButtonEntity entity)
        {
            return new MashButtonModel(
                entity.MaxGauge,
                entity.MaxAutoGauge
            );
        }
    }
}
