/*
 * Builds a FoodModel from the caller's food type and Sprite plus the grid type, grid size, image
 * size and both pivots read from a FoodInformationEntity; the Sprite does not come from the
 * entity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class FoodModelTranslator : IModelTranslator<StackSpecialBento.FoodType, FoodInformationEntity, Sprite, IFoodModel>
	{
		public IFoodModel Translate(StackSpecialBento.FoodType foodType, FoodInformationEntity foodInformationEntity, Sprite sprite) 
			=> new FoodModel(
				foodType, 
				foodInformationEntity.GridType,
				foodInformationEntity.GridSize,
				foodInformationEntity.ImageSize,
				foodInformationEntity.SetImagePivot,
				foodInformationEntity.TraceImagePivot,
				sprite
			);
	}
}
