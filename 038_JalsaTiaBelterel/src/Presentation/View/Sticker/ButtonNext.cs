/*
 * Reveals the Sticker scene's next button and accepts one tap on it. When the presenter reports
 * that the make-box timeline has finished, a five-second delay runs. Then the Show trigger plays
 * and pointer observation starts, so presses made before the button appears are ignored.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using AccessorUtility;

namespace JalsaTia.Belterel.Presentation.View.Sticker
{
	public class ButtonNext : UIBehaviour, IButtonView, IAnimatorAccessor
	{
		private static readonly float DELAY_SECONDS_SHOW_BUTTON_NEXT = 5.0f;

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.StartObservingOnFinishedShowMakeBoxTimeline();
		}

		private void StartObservingOnFinishedShowMakeBoxTimeline()
		{
			this.GetPresenter().OnFinishedShowMakeBoxTimelineAsObservable().Delay(TimeSpan.FromSeconds(DELAY_SECONDS_SHOW_BUTTON_NEXT)).Subscribe(
				_ => this.OnFinishedShowMakeBoxTimeline()
			)
			.AddTo(this);
		}

		private void OnFinishedShowMakeBoxTimeline()
		{
			this.Animator().SetTrigger("Show");

			this.StartObservingOnPointerDown();
		}

		private void StartObservingOnPointerDown()
		{
			// Take(1) on both streams lets the next handler, which logs a "next" tap and calls
			// TapNextButton, run at most once for each subscription.
			this.OnPointerDownAsObservable().Take(1).SelectMany(
				_ => this.TapAsObservable().Take(1)
			)
			.Subscribe(
				_ => this.OnPointerDown()
			)
			.AddTo(this);
		}

		private void OnPointerDown()
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "next");
			this.GetPresenter().TapNextButton();
		}
	}
}
