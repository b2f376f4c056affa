/*
 * Copies a loaded TurnStateEntity's State into a new TurnStateModel.
 */
using CAFU.Core.Domain;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Translator
{
	/// <summary>
	/// エンティティとモデルの変換器.
	/// </summary>
	public class TurnStateModelTranslator : IModelTranslator<TurnStateEntity, TurnStateModel>
	{
		/// <summary>
		/// エンティティをモデルに変換する.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public TurnStateModel Translate(TurnStateEntity entity)
		{
			if (entity == null)
			{
				// A null entity yields a fresh model with State at its default, so the State of
				// the result can be read without a null check.
				return new TurnStateModel();
			}

			return new TurnStateModel
			{
				State = entity.State
			};
		}
	}
}
