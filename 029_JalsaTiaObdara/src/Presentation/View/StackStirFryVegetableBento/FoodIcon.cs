/*
 * Food icon bound to this stage's FoodType, with behaviour from BaseFoodIcon.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.StackStirFryVegetableBento
{
	public class FoodIcon : BaseFoodIcon<Application.Enumerate.StackStirFryVegetableBento.FoodType>
	{
	}
}
