/*
 * Wraps a food type and a drop position into a new BentoFoodDropModel with no checks or
 * conversion, keeping the same struct constraint on TFoodType.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class BentoFoodDropModelTranslator<TFoodType> : IModelTranslator<TFoodType, Vector2, IBentoFoodDropModel<TFoodType>> where TFoodType : struct
	{
		public IBentoFoodDropModel<TFoodType> Translate(
			TFoodType foodType,
			Vector2   dropPosition)
			=> new BentoFoodDropModel<TFoodType>(foodType, dropPosition);
	}
}
