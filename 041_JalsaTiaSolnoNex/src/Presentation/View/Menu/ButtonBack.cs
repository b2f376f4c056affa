/*
 * Back button for the menu: a pointer down followed by a tap, or an Escape key press, logs an
 * analytics tap and calls the presenter's back handler.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Menu {

	/// <summary>
	/// メニュー画面の戻るボタンのView
	/// </summary>
	public class ButtonBack : UIBehaviour, IButtonView {

		/// <summary>
		/// OnStart
		/// </summary>
		protected override void Start() {
			base.Start();
			this.RegisterEventActivationHandler();
			this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable()).Subscribe(_ => {
				FirebaseAnalytics.Instance.LogEventTap("menu", "back");
				this.GetPresenter().OnClickButtonBack();
			});
			// Escape presses are skipped while the presenter reports a loaded additive scene; once
			// one is accepted, Take(1) ends the key stream, so Escape triggers back at most once.
			this.OnKeyDownAsObservable(KeyCode.Escape).SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene()).Take(1).SelectMany(_ => this.TapAsObservable()).Subscribe(_ => {
				FirebaseAnalytics.Instance.LogEventTap("menu", "back_android");
				this.GetPresenter().OnClickButtonBack();
			});
		}

	}

}
