/*
 * Forwards drag gestures on this area to the Result presenter as begin, drag and end calls;
 * DraggableEffects subscribes to the presenter's drag observables with the matching names. All
 * three subscriptions are made in Start, after the event-activation handler is registered, and end
 * with this component.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class DraggableArea : UIBehaviour, IView
	{
		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.StartOnBeginDrag();
			this.StartOnDrag();
			this.StartOnEndDrag();
		}

		private void StartOnBeginDrag()
		{
			this.OnBeginDragAsObservable().Subscribe(
				this.OnBeginDrag
			)
			.AddTo(this);
		}

		private void OnBeginDrag(PointerEventData pointerEventData)
		{
			// Only the begin step is logged, so one drag gesture yields one analytics event
			// however many drag frames follow.
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "drag_effects");
			this.GetPresenter().OnBeginDragEffects(pointerEventData);
		}

		private void StartOnDrag()
		{
			this.OnDragAsObservable().Subscribe(
				this.OnDrag
			)
			.AddTo(this);
		}

		private void OnDrag(PointerEventData pointerEventData)
		{
			this.GetPresenter().OnDragEffects(pointerEventData);	
		}

		private void StartOnEndDrag()
		{
			this.OnEndDragAsObservable().Subscribe(
				this.OnEndDrag
			)
			.AddTo(this);
		}

		private void OnEndDrag(PointerEventData pointerEventData)
		{
			this.GetPresenter().OnEndDragEffects(pointerEventData);
		}
	}
}
