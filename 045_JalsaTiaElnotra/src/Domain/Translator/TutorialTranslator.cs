/*
 * Copies the watched-tutorial flag from a tutorial entity into a new tutorial model.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Domain.Translator
{
    public class TutorialTranslator : IModelTranslator<ITutorialEntity, ITutorialModel>
    {
        public ITutorialModel Translate(ITutorialEntity entity)
        {
            return new TutorialModel(
                watchedTutorial: entity.WatchedTutorial
            );
        }
    }
}
