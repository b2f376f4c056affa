/*
 * Replaces the model's default false property with a new ReactiveProperty seeded from the entity's
 * Watched value, so the flag starts at the stored state.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain.Model;
using UniRx;

namespace JalsaTia.Renbevia.Domain.Translator
{
    public class WatchedTutorialModelTranslator : IModelTranslator<IWatchedTutorialEntity, IWatchedTutorialModel>
    {
        public IWatchedTutorialModel Translate(IWatchedTutorialEntity entity)
        {
            return new WatchedTutorialModel
            {
                HasWatched = new ReactiveProperty<bool>(entity.Watched),
            };
        }
    }
}
