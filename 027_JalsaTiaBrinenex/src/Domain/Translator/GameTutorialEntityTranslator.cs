/*
 * Copies the model's current Watched value into a new entity. Later changes to the model are not
 * carried over into that entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class GameTutorialEntityTranslator : IEntityTranslator<IGameTutorialModel, IGameTutorialEntity> {
        public IGameTutorialEntity Translate( IGameTutorialModel model ) {
            return new GameTutorialEntity() {
                Watched = model.Watched.Value
            };
        }
    }
}
