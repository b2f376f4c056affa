/*
 * Copies the timeline name and mix flag from a stir-fry mix entity, read through its interface,
 * into a new immutable CookStirFryVegetableBentoMixModel.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class CookStirFryVegetableBentoMixModelTranslator : IModelTranslator<ICookStirFryVegetableBentoMixEntity, ICookStirFryVegetableBentoMixModel>
	{
		public ICookStirFryVegetableBentoMixModel Translate(ICookStirFryVegetableBentoMixEntity entity)
			=> new CookStirFryVegetableBentoMixModel(entity.TimelineName, entity.IsMixTimeline);
	}
}
