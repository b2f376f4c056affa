/*
 * Immutable description of one special-bento food: its type, grid type, integer grid size, image
 * size, two image pivots and Sprite, all set once in the constructor.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
	public class FoodModel : IFoodModel
	{
		public FoodModel(
			StackSpecialBento.FoodType foodType,
			StackSpecialBento.GridType gridType,
			Vector2Int                 gridSize,
			Vector2                    imageSize,
			Vector2                    setImagePivot,
			Vector2                    traceImagePivot,
			Sprite                     sprite)
		{
			FoodType        = foodType;
			GridType        = gridType;
			GridSize        = gridSize;
			ImageSize       = imageSize;
			SetImagePivot   = setImagePivot;
			TraceImagePivot = traceImagePivot;
			Sprite          = sprite;
		}
		
		public StackSpecialBento.FoodType FoodType        { get; }
		public StackSpecialBento.GridType GridType        { get; }
		public Vector2Int                 GridSize        { get; }
		public Vector2                    ImageSize       { get; }
		/// <summary>
		/// The set and trace pivots are both Vector2 and sit next to each other in the constructor,
		/// so their order there matters.
		/// </summary>
		public Vector2                    SetImagePivot   { get; }
		public Vector2                    TraceImagePivot { get; }
		public Sprite                     Sprite          { get; }
	}
}
