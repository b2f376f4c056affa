/*
 * Order-screen button: after each pointer-down followed by a tap, it logs an "order"/"make" tap
 * event to analytics and asks the order presenter to make breakfast.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using System;
using System.Linq;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public class ButtonMakeBreakfast : UIBehaviour, IButtonView
	{
		//======================================
		// UnityEventMethod
		//======================================
		protected override void Start()
		{
			base.Start();
			// Each pointer-down subscribes a new tap stream through SelectMany; unlike the pause
			// button, there is no throttle or Take(1) here.
			this.RegisterEventActivationHandler();
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable(true, true))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<global::JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventTap("order", "make");
					this.GetPresenter().OnClickButtonMakeBreakfast();
				});
		}
	}
}
