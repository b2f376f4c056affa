/*
 * Immutable grid cell holding an id, grid type, integer position, enabled and disabled sprites, a
 * food model and a pivot flag.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
	public class GridModel : IGridModel
	{
		public GridModel(
			int id,
			StackSpecialBento.GridType gridType, 
			Vector2Int gridPosition, 
			Sprite enabledSprite, 
			Sprite disabledSprite,
			IFoodModel foodModel,
			bool isPivot)
		{
			Id             = id;
			GridType       = gridType;
			GridPosition   = gridPosition;
			EnabledSprite  = enabledSprite;
			DisabledSprite = disabledSprite;
			FoodModel      = foodModel;
			IsPivot        = isPivot;
		}

		public int                        Id        { get; }
		public StackSpecialBento.GridType GridType  { get; }
		public Vector2Int                 GridPosition   { get; }
		public Sprite                     EnabledSprite  { get; }
		public Sprite                     DisabledSprite { get; }
		public IFoodModel                 FoodModel      { get; }
		public bool                       IsPivot        { get; }

		/// <summary>
		/// Equality uses only Id and requires the exact same runtime type, so a copy with Id 3 but
		/// a different FoodModel or IsPivot still equals the original with Id 3; GetHashCode
		/// returns Id to match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) return false;
			var model = (GridModel) obj;
			return Id == model.Id;
		}

		public override int GetHashCode() 
			=> Id;
		
		public Sprite GetSprite(bool isEnabled)
			=> isEnabled ? EnabledSprite : DisabledSprite;
	}
}
