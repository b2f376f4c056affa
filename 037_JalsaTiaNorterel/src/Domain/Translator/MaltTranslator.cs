/*
 * Maps a MaltEntity to a MaltModel by passing each field to the constructor in parameter order; a
 * null entity throws on the first field read.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Domain.Model;

namespace JalsaTia.Norterel.Domain.Translator
{
    public class MaltTranslator : IModelTranslator<MaltEntity, MaltModel>
    {
	    public MaltModel Translate(MaltEntity entity) => 
		    new MaltModel(entity.Id, entity.Sprite, entity.SpriteSize, entity.RuntimeAnimatorController,
			    entity.IsCorrect,entity.Speed,entity.Point,entity.Type
		    );
    }
}
