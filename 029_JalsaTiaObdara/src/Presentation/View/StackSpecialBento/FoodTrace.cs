/*
 * Draws the selected food under the pointer while it is dragged. It appears with the food's
 * sprite, size and trace pivot when a food is selected. It follows the drag position and hides
 * when the drag ends.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[RequireComponent(typeof(Image))]
	public class FoodTrace : UnityEngine.EventSystems.UIBehaviour, IView
	{
		private Image image = default;

		protected override void Awake()
		{
			image = GetComponent<Image>();

			image.enabled = false;
			// Turning off the raycast target keeps this image from catching pointer events, so
			// drops reach the Grid cells underneath it.
			image.raycastTarget = false;
		}

		protected override void Start()
		{

			this.GetPresenter()
				.OnSelectedFoodModelAsObservable()
				.Subscribe(foodModel =>
				{

					image.enabled = true;
					image.sprite = foodModel.Sprite;
					image.GetComponent<RectTransform>().sizeDelta = foodModel.ImageSize;
					// The trace uses TraceImagePivot, while a placed food uses SetImagePivot, so
					// the two images can anchor differently.
					image.GetComponent<RectTransform>().pivot = foodModel.TraceImagePivot;

				})
				.AddTo(this);

			this.GetPresenter()
				.OnDragAsObservable()
				.Subscribe(OnDrag)
				.AddTo(this);

			this.GetPresenter()
				.OnEndDragAsObservable()
				.Subscribe(_ =>
				{
					image.enabled = false;
				})
				.AddTo(this);

		}

		/// <summary>
		/// ドラッグ
		/// </summary>
		/// <param name="eventData"></param>
		private void OnDrag( PointerEventData eventData )
		{
			// This converts the screen point to a world point on this rect's plane, as seen by
			// Camera.main. The boolean result is not checked.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(
						this.transform as RectTransform,
						eventData.position,
						Camera.main,
						out var worldPoint );

			transform.position = worldPoint;

		}

	}
}
