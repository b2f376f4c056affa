/*
 * Copies the model's current Watched value into a new tutorial entity, as a snapshot of the
 * reactive flag.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class TutorialEntityTranslator : IEntityTranslator<ITutorialModel, ITutorialEntity> {
        public ITutorialEntity Translate( ITutorialModel model ) {
            return new TutorialEntity() {
                Watched = model.Watched.Value
            };
        }
    }
}
