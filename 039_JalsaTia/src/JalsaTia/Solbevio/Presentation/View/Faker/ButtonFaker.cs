/*
 * Plays the Faker try timeline, either automatically or on a tap. Start registers with the event
 * activation handler and, once the lazy hook starts, checks whether the current player is a CPU.
 * For a CPU, the timeline plays a fixed delay after each ready-to-control emission. For a human,
 * pointer down logs a tap event, deactivates the shared event activator and then plays the
 * timeline.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using Presentation.Presenter;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using System;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
	public class ButtonFaker : UIBehaviour, IButtonView
	{
		private Image Image
		{
			get
			{
				return GetComponent<Image>();
			}
		}

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler(true);

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				})
				.AddTo(this);
		}

		private void OnStarted()
		{
			// Read once when the hook starts, so the chosen path stays fixed for this button's
			// lifetime.
			var isCPU = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU;
			if (isCPU)
			{
				this.GetPresenter<IReadyToControlPresenter>().ReadyToControlAsObservable
					.Delay(TimeSpan.FromSeconds(Constants.Faker.CPUButtonPressDelaySeconds))
					.Subscribe(_ =>
					{
						Try();
					})
					.AddTo(this);
			}
			else
			{
				this.OnPointerDownAsObservable()
					.Subscribe(_ =>
					{
						FirebaseAnalytics.Instance.LogEventTap("faker_free", "ok");
						// Blocks further input while the try timeline plays; Controller
						// re-activates the activator after the show timeline, and only for human
						// players.
						Singleton<EventActivator>.Instance.Deactivate();
						Try();
					})
					.AddTo(this);
			}
		}

		private void Try()
		{
			this.GetPresenter().GetPlayableDirector(TimelineName.Faker.Try)
				.Play();
		}
	}
}
