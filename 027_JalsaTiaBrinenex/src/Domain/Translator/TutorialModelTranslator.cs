/*
 * Builds a model whose Watched is a new reactive property seeded from the entity, replacing the
 * default false.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class TutorialModelTranslator : IModelTranslator<ITutorialEntity, ITutorialModel> {
        public ITutorialModel Translate( ITutorialEntity entity ) {
            return new TutorialModel() {
                Watched = new ReactiveProperty<bool>( entity.Watched )
            };
        }
    }
}
