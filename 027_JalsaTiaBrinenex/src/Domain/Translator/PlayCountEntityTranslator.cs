/*
 * Copies the model's current play count into a new entity, as a snapshot of the reactive value.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class PlayCountEntityTranslator : IEntityTranslator<IPlayCountModel, IPlayCountEntity> {
        public IPlayCountEntity Translate( IPlayCountModel model ) {
            return new PlayCountEntity() {
                PlayCount = model.PlayCount.Value
            };
        }
    }
}
