using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {

	/// <summary>
	/// Finish advertisement banner tap: on iOS through the parental gate, as the Menu does.
	/// </summary>
	public partial class Controller {

		void OnAdvertiseAction() {
			if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
				this.GetPresenter().OpenParentalGate(() => this.GetPresenter().OnClickBanner(), () => { }, FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(), "munch");
			} else {
				this.GetPresenter().OnClickBanner();
			}
		}
	}
}
