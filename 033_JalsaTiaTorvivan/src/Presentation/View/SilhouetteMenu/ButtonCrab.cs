/*
 * Makes the crab silhouette a one-shot button: a tap logs analytics, notifies the shared presenter
 * and plays the crab selection timeline, whose stop the menu Controller turns into a scene
 * transition.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteMenu
{
	public class ButtonCrab : UIBehaviour, IButtonView
	{
		protected override void Start()
		{
			base.Start();

			gameObject.RegisterEventActivationHandler();

			this.Wait();

			// Each pointer down opens a tap stream, and First ends the whole chain after the first
			// tap, so later taps do nothing.
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable())
				.First()
				.Subscribe(_ =>
				{
					FirebaseAnalytics.Instance.LogEventTap("silhouette_menu", "silhouette_crab");
					this.GetPresenter().SelectSilhouette();
					this.GetPresenter().GetPlayableDirector(TimelineName.SilhouetteMenu.SelectCrab).Play();
				})
				.AddTo(this);
		}
	}
}
