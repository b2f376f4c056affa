/*
 * Drives the menu scene. On start it activates events and logs the menu screen view. It registers
 * the "solnonex_title" advertise action and loads the advertisement. It then starts the looping
 * Morning music and plays this object's own audio half a second later. The view extension resolves
 * MenuPresenter through the controller singleton, so menu buttons and the advertise icon reach the
 * same presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using UnityModule;
using System;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.Menu {

	/// <summary>
	/// メニュー画面のController
	/// </summary>
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MenuPresenter, MenuPresenter.Factory> {

		/// <summary>
		/// OnStart
		/// </summary>
		protected override void OnStart() {
			base.OnStart();

			Singleton<EventActivator>.Instance.Activate();

			FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventShow("menu");

			this.GetPresenter().RegisterAdvertiseAction("solnonex_title", () => {
				// On iPhone the banner action goes through the parental gate first, and cancelling
				// it does nothing; on other platforms the banner click runs directly.
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					this.GetPresenter().OpenParentalGate(() => {
						this.GetPresenter().OnClickBanner();
					}, () => { }, FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(), "menu");
				} else {
					this.GetPresenter().OnClickBanner();
				}
			}, FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(), "menu");
			this.GetPresenter().LoadAdvertise();

			this.GetPresenter().PlayMusic(MusicName.Morning, true, true);
			// Plays this object's own AudioSource 0.5 seconds after start, on top of the music.
			Observable.ReturnUnit().Delay(TimeSpan.FromSeconds(0.5)).Subscribe(_ => GetComponent<AudioSource>().Play());
		}

	}

	/// <summary>
	/// メニュー画面のViewの拡張メソッド集
	/// </summary>
	public static class ViewExtension {

		/// <summary>
		/// Presenterを取得する
		/// </summary>
		/// <param name="view">View</param>
		/// <returns>MenuPresenter</returns>
		public static MenuPresenter GetPresenter(this IView view) {
			return Controller.Instance.Presenter;
		}

	}

}
