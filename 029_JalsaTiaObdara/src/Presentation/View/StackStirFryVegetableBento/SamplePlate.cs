/*
 * Sample plate for this stage's FoodType, with behaviour from BaseSamplePlate.
 */
using CAFU.Core;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.StackStirFryVegetableBento
{
	public class SamplePlate : BaseSamplePlate<Application.Enumerate.StackStirFryVegetableBento.FoodType>
	{
	}
}
