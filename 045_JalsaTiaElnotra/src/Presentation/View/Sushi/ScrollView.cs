/*
 * Stretches the scroll view to the canvas width one frame after Start. When the presenter reports
 * a pager tap, it animates horizontal scrolling to one end.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class ScrollView : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject canvasGameObject = default;
		private GameObject CanvasGameObject => this.canvasGameObject;

		private ScrollRect ScrollRect { get; set; }

		private void Start()
		{
			this.ScrollRect = this.GetComponent<ScrollRect>();

			// The canvas width is read one frame later rather than during Start, then copied while
			// the view keeps its own height.
			Observable.ReturnUnit()
				.DelayFrame(1)
				.Subscribe(_ =>
				{
					this.InitializeSize();
				});
				
			this.GetPresenter().OnTappedPagerButtonAsObservable(PagerType.Prev)
				.Subscribe(_ =>
				{
					this.Scroll(PagerType.Prev);
				})
				.AddTo(this)
				;

			this.GetPresenter().OnTappedPagerButtonAsObservable(PagerType.Next)
				.Subscribe(_ =>
				{
					this.Scroll(PagerType.Next);
				})
				.AddTo(this)
				;
		}

		private void InitializeSize()
		{
			var rectTransform = this.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2(this.CanvasGameObject.GetComponent<RectTransform>().sizeDelta.x, rectTransform.sizeDelta.y);
		}

		private void Scroll(PagerType pagerType)
		{
			// Next tweens the normalized position from 0 to 1 and Prev from 1 to 0 over 0.25
			// seconds with an exponential ease-out. Each tap starts from a fixed end, not from the
			// current position.
			var startPositionX = 0.0f;
			var endPositionX = 1.0f;

			if (pagerType == PagerType.Prev)
			{
				startPositionX = 1.0f;
				endPositionX = 0.0f;
			}

			var outExponential = UniRx.ObservableTween.EaseType.OutExponential;

			ObservableTween
				.Tween(startPositionX, endPositionX, 0.25f, outExponential)
				.Subscribe(horizontalNormalizedPosition => this.ScrollRect.horizontalNormalizedPosition = horizontalNormalizedPosition)
				.AddTo(this)
				;
		}
	}
}
