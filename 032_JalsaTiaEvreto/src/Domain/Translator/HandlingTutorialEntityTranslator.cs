/*
 * Flattens a handling tutorial model into a HandlingTutorialEntity for saving. The reactive
 * Watched flag's current value is stored as a plain bool, so later model changes do not reach the
 * entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class HandlingTutorialEntityTranslator : IEntityTranslator<IHandlingTutorialModel, IHandlingTutorialEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IHandlingTutorialEntity Translate(IHandlingTutorialModel model)
        {
            return new HandlingTutorialEntity()
            {
                Watched = model.Watched.Value
            };
        }
    }
}
