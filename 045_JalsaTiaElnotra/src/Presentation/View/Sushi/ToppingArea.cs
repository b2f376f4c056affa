/*
 * Stretches the topping area to the canvas width one frame after Start while keeping its own
 * height, so the canvas size is read after that first frame.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class ToppingArea : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject canvasGameObject = default;
		private GameObject CanvasGameObject => this.canvasGameObject;

		private void Start()
		{
			Observable.ReturnUnit()
				.DelayFrame(1)
				.Subscribe(_ =>
				{
					this.InitializeSize();
				});
		}

		private void InitializeSize()
		{
			var rectTransform = this.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2(this.CanvasGameObject.GetComponent<RectTransform>().sizeDelta.x, rectTransform.sizeDelta.y);
		}
	}
}
