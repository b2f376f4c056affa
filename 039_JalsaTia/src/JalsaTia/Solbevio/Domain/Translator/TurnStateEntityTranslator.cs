/*
 * Copies a TurnStateModel's State into a new TurnStateEntity so it can be written to the store.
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
	public class TurnStateEntityTranslator : IEntityTranslator<TurnStateModel, TurnStateEntity>
	{
		/// <summary>
		/// モデルをエンティティに変換する.
		/// </summary>
		/// <param name="model">Model.</param>
		public TurnStateEntity Translate(TurnStateModel model)
		{
			if (model == null)
			{
				// A null model still produces an entity, with State left at its default value.
				return new TurnStateEntity();
			}

			return new TurnStateEntity
			{
				State = model.State
			};
		}
	}
}
