/*
 * Flattens a cleaning tutorial model into a CleaningTutorialEntity for saving. The current value
 * of the reactive Watched flag is stored as a plain bool, so later changes to the model do not
 * reach the entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class CleaningTutorialEntityTranslator : IEntityTranslator<ICleaningTutorialModel, ICleaningTutorialEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public ICleaningTutorialEntity Translate(ICleaningTutorialModel model)
        {
            return new CleaningTutorialEntity()
            {
                Watched = model.Watched.Value
            };
        }
    }
}
