/*
 * Builds a model whose PlayCount is a new reactive property seeded with the entity's count, so
 * earlier subscriptions are not carried over.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class PlayCountModelTranslator : IModelTranslator<IPlayCountEntity, IPlayCountModel> {
        public IPlayCountModel Translate( IPlayCountEntity entity ) {
            return new PlayCountModel() {
                PlayCount = new ReactiveProperty<int>( entity.PlayCount )
            };
        }
    }
}
