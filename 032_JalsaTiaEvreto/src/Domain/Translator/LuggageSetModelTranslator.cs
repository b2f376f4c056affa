/*
 * Turns a luggage set entity into a LuggageSetModel whose Prefab is the entity's Value.
 * CargoSetModelTranslator calls it once for each luggage set entry.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class LuggageSetModelTranslator : IModelTranslator<LuggageSetEntity, ILuggageSetModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ILuggageSetModel Translate(LuggageSetEntity entity)
        {
            return new LuggageSetModel()
            {
                Prefab = entity.Value
            };
        }
    }
}
