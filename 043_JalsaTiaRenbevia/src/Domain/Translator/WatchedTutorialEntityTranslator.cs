/*
 * Reads the current value of the model's reactive watched flag into a plain bool on a new entity.
 * Later changes to the property are not reflected in that entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using UniRx;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class WatchedTutorialEntityTranslator : IEntityTranslator<IWatchedTutorialModel, IWatchedTutorialEntity>
    {
        public IWatchedTutorialEntity Translate(IWatchedTutorialModel model)
        {
            return new WatchedTutorialEntity()
            {
                Watched = model.HasWatched.Value,
            };
        }
    }
}
