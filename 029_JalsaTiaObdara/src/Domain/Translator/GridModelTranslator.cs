/*
 * Creates GridModel instances in two ways: from raw values with sprites taken from an
 * IGridImageEntity, or by copying an existing model with new food and pivot values.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class GridModelTranslator : IModelTranslator<int, StackSpecialBento.GridType, Vector2Int, IGridImageEntity, IFoodModel, bool, IGridModel>
	{
		public IGridModel Translate(int id, StackSpecialBento.GridType gridType, Vector2Int gridPosition, IGridImageEntity gridImageEntity, IFoodModel foodModel, bool isPivot) 
			=> new GridModel(id, gridType, gridPosition, gridImageEntity.EnabledSprite, gridImageEntity.DisabledSprite, foodModel, isPivot);

		/// <summary>
		/// Keeps Id, so the rebuilt model compares equal to the old one and has the same hash.
		/// </summary>
		public IGridModel Translate(IGridModel gridModel, IFoodModel foodModel, bool isPivot)
			=> new GridModel(gridModel.Id, gridModel.GridType, gridModel.GridPosition, gridModel.EnabledSprite, gridModel.DisabledSprite, foodModel, isPivot);
	}
}
