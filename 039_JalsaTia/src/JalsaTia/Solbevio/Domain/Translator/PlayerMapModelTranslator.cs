/*
 * Rebuilds the player map model from a loaded PlayerMapEntity by walking its PlayerIdList and
 * converting each stored PlayerEntity into a PlayerModel. It mirrors PlayerMapEntityTranslator
 * field for field. A null entity yields an empty PlayerMapModel.
 */
using System.Collections.Generic;
using CAFU;
using CAFU.Core.Domain;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.Entity;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;

namespace JalsaTia.Solbevio.Domain.Translator
{
	/// <summary>
	/// エンティティとモデルの変換器.
	/// </summary>
	public class PlayerMapModelTranslator : IModelTranslator<PlayerMapEntity, PlayerMapModel>
	{
		/// <summary>
		/// エンティティをモデルに変換する.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public PlayerMapModel Translate(PlayerMapEntity entity)
		{
			if (entity == null)
			{
				return new PlayerMapModel();
			}

			// Indexer assignment is used instead of Add, so a repeated id in PlayerIdList
			// overwrites the earlier entry rather than throwing.
			var map = new Dictionary<int, PlayerModel>();
			foreach (var id in entity.PlayerIdList)
			{
				map[id] = Translate(entity.Get(id));
			}

			return new PlayerMapModel
			{
				Map = map
			};
		}

		PlayerModel Translate(PlayerEntity entity)
		{
			if (entity == null)
			{
				// A missing player stays in the map as a null value under its id.
				return null;
			}

			// CharacterId is taken from the entity's CharacterId, so it is kept as saved after
			// loading.
			return new PlayerModel
			{
				Id = entity.Id,
				IsCPU = entity.IsCPU,
				IsFinished = entity.IsFinished,
				FinishedRound = entity.FinishedRound,
				FinishedTurn = entity.FinishedTurn,
				Color = entity.Color,
				CharacterId = entity.CharacterId,
				Money = entity.Money,
				OfferedItem = entity.OfferedItem,
				Items = entity.Items,
				RestCount = entity.RestCount
			};
		}
	}
}
