/*
 * Copies the entity's two flags into a new TutorialModel; there is no null check.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.PribeTia.Data.Entity;
using JalsaTia.PribeTia.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Translator
{
	public class TutorialTranslator : IModelTranslator<ITutorialEntity, ITutorialModel>
	{
		public ITutorialModel Translate(ITutorialEntity entity)
		{
			return new TutorialModel(
				entity.WatchedUdonTutorial,
				entity.WatchedNegiTutorial
				);
		}
	}
}
