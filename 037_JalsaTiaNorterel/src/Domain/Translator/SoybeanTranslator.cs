/*
 * Builds a SoybeanModel from an entity's id, sprite and correctness flag; a null entity throws on
 * the first field read.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Domain.Model;

namespace JalsaTia.Norterel.Domain.Translator
{
    public class SoybeanTranslator : IModelTranslator<SoybeanEntity, SoybeanModel>
    {
	    public SoybeanModel Translate(SoybeanEntity entity) => 
		    new SoybeanModel(entity.Id, entity.Sprite, entity.IsCorrect);
    }
}
