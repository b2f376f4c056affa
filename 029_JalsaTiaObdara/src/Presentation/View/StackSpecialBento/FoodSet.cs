/*
 * Shows the food placed on one grid cell. The image starts hidden. It appears when a set-food
 * event contains a model equal to this cell's model and that model is flagged as the pivot.
 * Sprite, size and pivot then come from that model's food.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Linq;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[UnityEngine.RequireComponent(typeof(Image))]
	public class FoodSet : UnityEngine.EventSystems.UIBehaviour, IInjectableView<IGridModel>
	{
		private IGridModel gridModel = default;
		private Image foodImage = default;

		protected override void Start()
		{
			foodImage = GetComponent<Image>();
			foodImage.enabled = false;

			this.GetPresenter()
				.OnSetFoodAsObservable()
				.Select(gridModelList =>
				{
					// The model taken from the event list carries the newly set FoodModel, rather
					// than the copy injected at creation.
					return gridModelList.FirstOrDefault(model => this.gridModel.Equals(model));
				})
				.Where(gridModel => gridModel != null)
				.Where(gridModel => gridModel.IsPivot)
				.Subscribe(SetFood)
				.AddTo(this);

		}

		public void Inject( IGridModel model )
		{
			this.gridModel = model;
		}

		/// <summary>
		/// フードをセットする
		/// </summary>
		/// <param name="gridModel"></param>
		private void SetFood( IGridModel gridModel )
		{
			foodImage.enabled = true;
			foodImage.sprite = gridModel.FoodModel.Sprite;
			// Size and pivot come from the food model, so the image can extend past this cell's
			// own bounds.
			foodImage.GetComponent<RectTransform>().sizeDelta = gridModel.FoodModel.ImageSize;
			foodImage.GetComponent<RectTransform>().pivot = gridModel.FoodModel.SetImagePivot;
		}

	}
}
