/*
 * Fills its grid layout with one icon per food model of the serialized food type. Each icon is
 * made from the prefab by AddChildView, which is given the model to inject.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[UnityEngine.RequireComponent(typeof(GridLayoutGroup))]
	public class FoodIconArea : UnityEngine.EventSystems.UIBehaviour, IView
	{
		[SerializeField]
		private GameObject foodIconPrefab;

		/// <summary>
		/// フードの種類
		/// </summary>
		[SerializeField]
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.FoodType foodType;
		private GameObject FoodIconPrefab => this.foodIconPrefab;
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.FoodType FoodType => this.foodType;

		protected override void Start()
		{
			// The list comes from the presenter for this area's food type, and an empty list
			// produces no icons.
			var foodModelList = this.GetPresenter().GetFoodModelListByFoodType(this.foodType);

			foreach (var i in foodModelList)
			{
				// The layout group arranges these children automatically.
				CAFU.Core.Presentation.View.ViewExtension.AddChildView( 
					this.transform,
					this.foodIconPrefab,
					i
				);

			}
		}

	}
}
