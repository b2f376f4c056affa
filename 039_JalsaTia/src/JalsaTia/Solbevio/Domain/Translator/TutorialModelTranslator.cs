/*
 * Copies the stored Watched flag of a TutorialEntity into a new TutorialModel.
 */
using CAFU.Core.Domain;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.Entity;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
	/// <summary>
	/// エンティティとモデルの変換器.
	/// </summary>
	public class TutorialModelTranslator : IModelTranslator<TutorialEntity, TutorialModel>
	{
		/// <summary>
		/// エンティティをモデルに変換する.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public TutorialModel Translate(TutorialEntity entity)
		{
			if (entity == null)
			{
				// Unlike TutorialEntityTranslator, a null input gives null here, not an empty
				// object.
				return null;
			}

			return new TutorialModel
			{
				Watched = entity.Watched
			};
		}
	}
}
