/*
 * Turns a sushi name entity into a model by copying the sushi type and the clip reference
 * unchanged.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class SushiNameTranslator : IModelTranslator<ISushiNameEntity, ISushiNameModel>
    {
        public ISushiNameModel Translate(ISushiNameEntity entity)
        {
            return new SushiNameModel(
                    sushiType: entity.SushiType
                  , clip: entity.Clip
                  );
        }
    }
}
