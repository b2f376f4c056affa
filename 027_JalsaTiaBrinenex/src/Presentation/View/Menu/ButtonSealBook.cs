/*
 * Opens the seal book from the menu. Its tap chain matches the other menu buttons: pointer-down
 * then tap, and the AudioSource plays right away. After 2 seconds a seal event is logged and
 * OnClickButtonSealBook is called.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Menu
{
	using System;
	using System.Linq;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityModule;
	using CAFU.Core.Presentation.View;
	using ObjectContainer = CAFU.Core.ObjectContainer;
	using CAFU.Music.Presentation.Presenter;
	using CAFU.Routing.Presentation.View.Launcher;
    using Common.Button.Presentation.View;

    public class ButtonSealBook : UIBehaviour, IView, IButtonView
	{
		#region MonoBehaviour

		protected override void Start()
		{
			base.Start();

            this.RegisterEventActivationHandler();

			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Do(_ => this.GetComponent<AudioSource>().Play())
				.Delay(TimeSpan.FromSeconds(2))
				.Subscribe(_ => {
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "seal");
					// Several taps inside the 2-second window each lead to their own call here.
					this.GetPresenter().OnClickButtonSealBook();
				});
		}

		#endregion

	}

}
