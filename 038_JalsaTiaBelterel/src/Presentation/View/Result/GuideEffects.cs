/*
 * Shows a guide animation three seconds after Start, unless the Result presenter asks for the
 * guide to be removed first. In that case the pending timer is cancelled and this GameObject is
 * destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using AccessorUtility;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class GuideEffects : UIBehaviour, IView, IAnimatorAccessor
	{
		private static readonly float TIMER_SECONDS_SHOW_GUIDE_EFFECTS = 3.0f;

		private IDisposable DiposableShowGuideEffects
		{
			get; set;
		}

		protected override void Start()
		{
			base.Start();

			this.StartTimerOnShowGuideEffects();
			this.StartObservingOnDisposeGuideEffects();
		}

		private void StartTimerOnShowGuideEffects()
		{
			this.DiposableShowGuideEffects = Observable.Timer(TimeSpan.FromSeconds(TIMER_SECONDS_SHOW_GUIDE_EFFECTS)).Subscribe(
				_ => this.OnShowGuideEffects()
			)
			.AddTo(this);
		}

		private void OnShowGuideEffects()
		{
			this.Animator().SetTrigger("Show");
		}

		private void StartObservingOnDisposeGuideEffects()
		{
			this.GetPresenter().OnDisposeGuideEffectsAsObservable().Subscribe(
				_ => this.OnDisposeGuideEffects()
			)
			.AddTo(this);
		}

		private void OnDisposeGuideEffects()
		{
			this.DiposableShowGuideEffects?.Dispose();
			// Destroying the GameObject also ends the subscriptions tied to it with AddTo.
			// Disposing the timer first covers the case where it has not fired yet.
			GameObject.Destroy(this.gameObject);
		}
	}
}
