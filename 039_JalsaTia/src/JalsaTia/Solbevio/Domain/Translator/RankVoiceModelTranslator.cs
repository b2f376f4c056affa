/*
 * Converts a RankVoiceEntity into a RankVoiceModel by copying Rank and Voice.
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
	public class RankVoiceModelTranslator : IModelTranslator<RankVoiceEntity, RankVoiceModel>
	{
		/// <summary>
		/// エンティティをモデルに変換する.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public RankVoiceModel Translate(RankVoiceEntity entity)
		{
			if (entity == null)
			{
				// A null entity gives a null model, so callers must check the result before
				// reading Rank or Voice.
				return null;
			}

			return new RankVoiceModel
			{
				Rank = entity.Rank,
				Voice = entity.Voice
			};
		}
	}
}
