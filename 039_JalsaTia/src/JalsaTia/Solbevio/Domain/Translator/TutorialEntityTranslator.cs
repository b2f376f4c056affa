/*
 * Copies the Watched flag of a TutorialModel into a new TutorialEntity for storage.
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
	public class TutorialEntityTranslator : IEntityTranslator<TutorialModel, TutorialEntity>
	{
		/// <summary>
		/// モデルをエンティティに変換する.
		/// </summary>
		/// <param name="model">Model.</param>
		public TutorialEntity Translate(TutorialModel model)
		{
			if (model == null)
			{
				// A null model still produces an entity, with Watched left at its default value.
				return new TutorialEntity();
			}

			return new TutorialEntity
			{
				Watched = model.Watched
			};
		}
	}
}
