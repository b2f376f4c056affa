/*
 * Makes one cell that accepts drops. On drop, it places the selected food if the presenter's
 * CanSetFood allows it. When a selection starts, it shows a sprite chosen by IsEnabledGrid, and it
 * hides again when the drag ends. On set-food events, it re-injects the matching model from the
 * list so that its state follows the latest grid.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[RequireComponent(typeof(Image), typeof(AudioSource))]
	public class Grid : UnityEngine.EventSystems.UIBehaviour, IInjectableView<IGridModel>
	{
		private IGridModel gridModel = default;

		/// <summary>
		/// This public copy of the model's GridPosition is refreshed on every Inject.
		/// </summary>
		public Vector2 position;

		private Image gridImage = default;

		protected override void Start()
		{
			gridImage = GetComponent<Image>();
			gridImage.enabled = false;

			// OnDrop fires only for the cell under the pointer at release. If CanSetFood returns
			// false, nothing is placed.
			this.OnDropAsObservable()
				.Select(_ => this.GetPresenter().GetSelectedFoodModel())
				.Where(foodModel => this.GetPresenter().CanSetFood(this.gridModel, foodModel))
				.Subscribe(foodModel => {

					this.GetPresenter().SetFood(this.gridModel, foodModel);

				}).AddTo(this);

			this.GetPresenter()
				.OnSelectedFoodModelAsObservable()
				.Subscribe(foodModel => {

					// The result picks the sprite variant, for example one for a cell where the
					// food can go and another where it cannot.
					var isEnablaGrid = this.GetPresenter().IsEnabledGrid(this.gridModel, foodModel);
					gridImage.sprite = this.gridModel.GetSprite(isEnablaGrid);
					gridImage.enabled = true;

				}).AddTo(this);
			
			this.GetPresenter()
				.OnEndDragAsObservable()
				.Subscribe(_ => {

					gridImage.enabled = false;

				}).AddTo(this);

			this.GetPresenter()
				.OnSetFoodAsObservable()
				.Select(gridModelList =>
				{
					return gridModelList.FirstOrDefault(model => this.gridModel.Equals(model));
				})
				.Where(gridModel => gridModel != null)
				.Subscribe(Inject)
				.AddTo(this);

		}

		public void Inject(IGridModel model)
		{
			this.gridModel = model;

			this.position = model.GridPosition;
		}

	}

}
