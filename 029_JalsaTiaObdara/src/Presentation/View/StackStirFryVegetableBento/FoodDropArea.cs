/*
 * Drop area for this stage, bound to the stage's FoodType enum, with all behaviour from
 * BaseFoodDropArea.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Presentation.View.StackStirFryVegetableBento
{
	public class FoodDropArea : BaseFoodDropArea<Application.Enumerate.StackStirFryVegetableBento.FoodType>
	{
	}
}
