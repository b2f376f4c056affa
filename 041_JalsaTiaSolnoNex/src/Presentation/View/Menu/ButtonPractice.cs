/*
 * Practice button for the menu: after registering the event activation handler, each pointer down
 * followed by a tap logs a "practice" tap and calls the presenter's practice handler.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Menu {

	/// <summary>
	/// メニュー画面のれんしゅうするボタンのView
	/// </summary>
	public class ButtonPractice : UIBehaviour, IButtonView {

		/// <summary>
		/// OnStart
		/// </summary>
		protected override void Start() {
			base.Start();
			this.RegisterEventActivationHandler();
			this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable()).Subscribe(_ => {
				FirebaseAnalytics.Instance.LogEventTap("menu", "practice");
				this.GetPresenter().OnClickButtonPractice();
			});
		}

	}

}
