/*
 * Flattens a luggage tutorial model into a LuggageTutorialEntity for saving. The reactive Watched
 * flag's current value is stored as a plain bool, so later model changes do not reach the entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class LuggageTutorialEntityTranslator : IEntityTranslator<ILuggageTutorialModel, ILuggageTutorialEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ILuggageTutorialEntity Translate(ILuggageTutorialModel model)
        {
            return new LuggageTutorialEntity()
            {
                Watched = model.Watched.Value
            };
        }
    }
}
