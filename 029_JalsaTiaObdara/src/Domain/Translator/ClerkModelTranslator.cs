/*
 * Builds a ClerkModel from the caller's clerk type plus the sprite and four timeline names read
 * from a ClerkEntity, passing ask before OK as the constructor expects.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class ClerkModelTranslator : IModelTranslator<ClerkType, ClerkEntity, IClerkModel>
	{
		public IClerkModel Translate(ClerkType clerkType, ClerkEntity clerkEntity)
			=> new ClerkModel(
				clerkType, 
				clerkEntity.ClerkSprite, 
				clerkEntity.ReceptionTimelineName,
				clerkEntity.MenuAskTimelineName,
				clerkEntity.MenuOkTimelineName,			
				clerkEntity.FinishTimelineName
			);
	}
}
