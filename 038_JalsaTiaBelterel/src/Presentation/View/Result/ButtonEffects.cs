/*
 * Each press followed by a tap logs an "effects" analytics tap and calls the Result presenter's
 * effect-button handler. Start registers the activation handler before subscribing.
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
	public class ButtonEffects : UIBehaviour, IButtonView
	{
		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.StartObservingOnPointerDown();
		}

		private void StartObservingOnPointerDown()
		{
			// Unlike ButtonFinish, the press stream has no Take(1), so the button can fire again
			// on every later press.
			this.OnPointerDownAsObservable().SelectMany(
				_ => this.TapAsObservable().Take(1)
			)
			.Subscribe(
				_ => this.OnPointerDown()
			)
			.AddTo(this);
		}

		private void OnPointerDown()
		{
			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "effects");
			this.GetPresenter().OnTapEffectButton();
		}
	}
}
