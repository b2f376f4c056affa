/*
 * Builds a model whose Watched is a new reactive property seeded from the entity. Subscribers to
 * any earlier model's property are not linked to it.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class GameTutorialModelTranslator : IModelTranslator<IGameTutorialEntity, IGameTutorialModel> {
        public IGameTutorialModel Translate( IGameTutorialEntity entity ) {
            return new GameTutorialModel() {
                Watched = new ReactiveProperty<bool>( entity.Watched )
            };
        }
    }
}
