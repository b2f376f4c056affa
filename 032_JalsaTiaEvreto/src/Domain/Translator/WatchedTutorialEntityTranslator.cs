/*
 * Flattens a watched tutorial model into a WatchedTutorialEntity. The model's reactive HasWatched
 * value is stored in the entity's plain Watched bool, so the two sides use different member names.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class WatchedTutorialEntityTranslator : IEntityTranslator<IWatchedTutorialModel, IWatchedTutorialEntity>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IWatchedTutorialEntity Translate(IWatchedTutorialModel model)
        {
            return new WatchedTutorialEntity()
            {
                Watched = model.HasWatched.Value
            };
        }
    }
}
