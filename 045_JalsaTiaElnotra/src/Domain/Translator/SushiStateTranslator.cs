/*
 * Builds a sushi state model from the entity's type and sprite dictionary. The entity's eatable
 * flag is not carried over, and the same dictionary reference is passed on.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Model;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class SushiStateTranslator : IModelTranslator<ISushiStateEntity, ISushiStateModel>
    {
        public ISushiStateModel Translate(ISushiStateEntity entity)
        {
            return new SushiStateModel(
                    sushiType: entity.SushiType
                  , sushiStateDictionary: entity.SushiStateDictionary
            );
        }
    }
}
