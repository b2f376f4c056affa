/*
 * Scrolls the lane band right in the same 9.5-unit, 0.1-second steps as delivered sushi and snaps
 * it back after each full 95-unit band, so the pattern appears to loop. It also tells the
 * presenter whether a MakeSushi collider is over the lane.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class Lane : MonoBehaviour, IView
	{
		private const float BAND_UNIT_SIZE = 95;
		private const float DISTANCE = 9.5f;
		private const float DURATION_TWEEN = 0.1f;

		private void Start()
		{
			var rectTransform = this.GetComponent<RectTransform>();
			var originalAnchoredPositionX = rectTransform.anchoredPosition.x;
			var currentAnchoredPositionX = originalAnchoredPositionX;

			Observable.Repeat(
					ObservableTween
						.Tween(0, DISTANCE, DURATION_TWEEN)
						.SkipWhile(_ => this.GetPresenter().GetPauseGameState())
						.Finally(() =>
						{
							currentAnchoredPositionX = rectTransform.anchoredPosition.x;
							// After ten steps of 9.5 the offset reaches 95 and the band returns to
							// its starting x. Measuring from the original x rather than from zero
							// makes this work for any start position, and resetting the captured x
							// keeps the next step from resuming at the old place.
							if (BAND_UNIT_SIZE <= currentAnchoredPositionX - originalAnchoredPositionX)
							{
								currentAnchoredPositionX = originalAnchoredPositionX;
								rectTransform.anchoredPosition = new Vector2(originalAnchoredPositionX, rectTransform.anchoredPosition.y);
							}
						})
				)
				.Subscribe(postionX =>
				{
					rectTransform.anchoredPosition = new Vector2(currentAnchoredPositionX + postionX, rectTransform.anchoredPosition.y);
				})
				.AddTo(this);

			this.OnTriggerEnter2DAsObservable()
				.Subscribe(collider =>
				{
					if (collider.name.Contains("MakeSushi") == false)
					{
						return;
					}
					this.GetPresenter().SetDropDeliverSushi(true);
				})
				.AddTo(this)
				;

			this.OnTriggerExit2DAsObservable()
				.Subscribe(collider =>
				{
					if (collider.name.Contains("MakeSushi") == false)
					{
						return;
					}
					this.GetPresenter().SetDropDeliverSushi(false);
				})
				.AddTo(this)
				;
		}
	}
}
