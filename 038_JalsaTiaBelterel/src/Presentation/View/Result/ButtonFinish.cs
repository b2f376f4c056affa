/*
 * Handles the Result scene's finish button. The first press arms a wait for one tap, which logs a
 * "finish" analytics tap and calls the presenter's finish handler.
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

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public class ButtonFinish : UIBehaviour, IButtonView
	{
		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.StartObservingOnPointerDown();
		}

		private void StartObservingOnPointerDown()
		{
			// Take(1) on both streams means the finish handler runs at most once in this
			// component's lifetime.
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
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "finish");
			this.GetPresenter().OnTapFinishButton();
		}
	}
}
