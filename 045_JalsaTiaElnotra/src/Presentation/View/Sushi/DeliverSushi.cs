/*
 * Moves one delivered sushi along the lane, reports what it touches to the presenter, and removes
 * itself when it leaves the lane or is eaten. Start reads the injected model for its x position
 * and sprite, so Inject must run first. The movement loop and its Finally callback share
 * currentAnchoredPositionX and Disposable through closures. Removal happens in one of two ways:
 * the loop destroys the object at once when x reaches 1800, or the eaten handler triggers the Hide
 * animation and OnEndHide destroys it afterwards.
 */
using AccessorUtility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class DeliverSushi : UIBehaviour, IInjectableView<DeliverSushiModel>, IAnimatorAccessor
	{
		private const float DISTANCE = 9.5f;
		private const float DURATION_TWEEN = 0.1f;
		/// <summary>
		/// Anchored x at or beyond which the sushi is treated as past the end of the lane.
		/// </summary>
		private const float TWEEN_THRESHOLD_X = 1800;

		private DeliverSushiModel DeliverSushiModel { get; set; }
		private IDisposable Disposable { get; set; }

		public void Inject(DeliverSushiModel model)
		{
			this.DeliverSushiModel = model;
		}

		protected override void Start()
		{
			this.transform.localPosition = new Vector3(this.DeliverSushiModel.PositionX, this.transform.localPosition.y, this.transform.localPosition.z);

			this.GetComponent<Image>().sprite = this.DeliverSushiModel.SushiImage;
			this.GetComponent<Image>().SetNativeSize();

			var rectTransform = this.GetComponent<RectTransform>();
			var currentAnchoredPositionX = rectTransform.anchoredPosition.x;

			// Each repeat tweens an offset from 0 to 9.5 on top of the x captured at the end of
			// the previous step, so movement adds up; from x 0, three steps leave x at 28.5.
			// SkipWhile drops values while the game is paused, and Finally then captures an
			// unchanged x.
			this.Disposable = Observable.Repeat(
					ObservableTween
						.Tween(0, DISTANCE, DURATION_TWEEN)
						.SkipWhile(_ => this.GetPresenter().GetPauseGameState())
						.Finally(() =>
						{
							currentAnchoredPositionX = rectTransform.anchoredPosition.x;
							if(TWEEN_THRESHOLD_X <= currentAnchoredPositionX)
							{
								// Disposing first stops Repeat from starting another step before
								// the model is removed and the object destroyed.
								this.Disposable.Dispose();
								this.GetPresenter().RemoveDeliverSushiModel(this.DeliverSushiModel);
								GameObject.Destroy(this.gameObject);
							}
						})
				)
				.Subscribe(postionX =>
				{
					rectTransform.anchoredPosition = new Vector2(currentAnchoredPositionX + postionX, rectTransform.anchoredPosition.y);
				})
				.AddTo(this);

			this.OnTriggerEnter2DAsObservable()
				.Subscribe(x =>
				{
					// A MakeSushi collider over this sushi marks the spot occupied, and MakeSushi
					// refuses a drop while the flag is true.
					if (x.name.Contains("MakeSushi"))
					{
						this.GetPresenter().PutOnDeliverSushi(true);
					}
					if (x.name.Contains("Customer") == false)
					{
						return;
					}
					this.GetPresenter().OnTriggerEnterDeliverSushi(x.gameObject.GetComponent<Customer>().GetIndex(), this.DeliverSushiModel);
				})
				.AddTo(this)
				;

			this.OnTriggerExit2DAsObservable()
				.Subscribe(x =>
				{
					if (x.name.Contains("MakeSushi"))
					{
						this.GetPresenter().PutOnDeliverSushi(false);
					}
				})
				;

			// Eaten notices are matched by the model's hash code. Disabling the collider stops
			// further customer triggers while the Hide animation plays, and a locked score skips
			// only the increment.
			this.GetPresenter().OnEatenAsObservable(this.DeliverSushiModel.GetHashCode())
				.Subscribe(_ =>
				{
					if(this.GetPresenter().LockedScore() == false)
					{
						this.GetPresenter().IncrementScore();
					}	
					this.GetComponent<CircleCollider2D>().enabled = false;
					this.GetPresenter().RemoveDeliverSushiModel(this.DeliverSushiModel);
					this.Animator().SetTrigger("Hide");
				})
				.AddTo(this)
				;

		}

		/// <summary>
		/// Destroys the object to finish the removal that the eaten handler began with the Hide
		/// trigger.
		/// </summary>
		private void OnEndHide()
		{
			GameObject.Destroy(this.gameObject);
		}
	}
}
