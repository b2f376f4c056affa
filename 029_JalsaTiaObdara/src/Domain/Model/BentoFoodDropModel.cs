/*
 * Immutable pair of a food type and the Vector2 where it was dropped; the struct constraint limits
 * TFoodType to value types such as enums.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
	public class BentoFoodDropModel<TFoodType> : IBentoFoodDropModel<TFoodType> where TFoodType : struct
	{
		public BentoFoodDropModel(
			TFoodType foodType,
			Vector2   dropPosition)
		{
			FoodType     = foodType;
			DropPosition = dropPosition;
		}
		
		public TFoodType FoodType     { get; }
		public Vector2   DropPosition { get; }
	}
}
