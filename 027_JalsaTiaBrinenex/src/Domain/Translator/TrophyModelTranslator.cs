/*
 * Passes the trophy entity's image, required play count and praise voice straight into a new
 * TrophyModel.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class TrophyModelTranslator : IModelTranslator<TrophyEntity, ITrophyModel> {
        public ITrophyModel Translate( TrophyEntity entity ) {
            return new TrophyModel( entity.Image, entity.RequiredPlayCount, entity.PraiseVoice );
        }
    }
}
