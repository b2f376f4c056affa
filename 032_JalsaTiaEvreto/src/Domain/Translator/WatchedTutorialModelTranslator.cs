/*
 * Builds a watched tutorial model from its entity by wrapping the stored Watched bool in a new
 * UniRx ReactiveProperty exposed as HasWatched. This is the reverse of
 * WatchedTutorialEntityTranslator.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Translator
{
    public class WatchedTutorialModelTranslator : IModelTranslator<IWatchedTutorialEntity, IWatchedTutorialModel>
    {
        //===================================================
        // Translate
        //---------------------------------------------------
        public IWatchedTutorialModel Translate(IWatchedTutorialEntity entity)
        {
            return new WatchedTutorialModel()
            {
                HasWatched = new ReactiveProperty<bool>(entity.Watched)
            };
        }
    }
}
