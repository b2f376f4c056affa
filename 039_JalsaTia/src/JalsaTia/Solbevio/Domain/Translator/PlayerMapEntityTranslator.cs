/*
 * Turns the in-memory player map model into a PlayerMapEntity for storage, converting each
 * PlayerModel to a PlayerEntity field by field; a null model yields an empty entity rather than
 * null.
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
	public class PlayerMapEntityTranslator : IEntityTranslator<PlayerMapModel, PlayerMapEntity>
	{
		/// <summary>
		/// モデルをエンティティに変換する.
		/// </summary>
		/// <param name="model">Model.</param>
		public PlayerMapEntity Translate(PlayerMapModel model)
		{
			if (model == null)
			{
				// Callers get an empty entity to save rather than null.
				return new PlayerMapEntity();
			}

			var entity = new PlayerMapEntity();
			// Each key in model.Map becomes one entry in the entity, added in the dictionary's
			// enumeration order.
			foreach (var id in model.Map.Keys)
			{
				entity.Add(id, Translate(model.Map[id]));
			}
			return entity;
		}

		/// <summary>
		/// Private overload picked by the PlayerModel argument type; the public Translate calls it
		/// once per map entry, and a null player is passed on as a null entry.
		/// </summary>
		PlayerEntity Translate(PlayerModel model)
		{
			if (model == null)
			{
				return null;
			}

			// Items shares the model's list instance rather
			// than copying it.
			return new PlayerEntity
			{
				Id = model.Id,
				IsCPU = model.IsCPU,
				IsFinished = model.IsFinished,
				FinishedRound = model.FinishedRound,
				FinishedTurn = model.FinishedTurn,
				Color = model.Color,
				CharacterId = model.CharacterId,
				Money = model.Money,
				Items = model.Items,
				OfferedItem = model.OfferedItem,
				RestCount = model.RestCount
			};
		}
	}
}
