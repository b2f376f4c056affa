/*
 * Title-screen button that opens the parent scene. A pointer press has to be followed by a full
 * tap on this button, and each accepted tap is logged to analytics before the presenter loads the
 * scene.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Obdara.Utility;
using System.Linq;
using JalsaTia.Common.FirebaseAnalytics;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;

namespace JalsaTia.Obdara.Presentation.View.Title
{
	[RequireComponent(typeof(Image))]
	public class ButtonParent : UIBehaviour, IButtonView
	{
		protected override void Start()
		{
			base.Start();

			// EventActivatorが非アクティブの際に動作しなくなるので有効化
			this.RegisterEventActivationHandler(true);

			// A press starts a wait for one tap; presses within the throttle window are dropped,
			// so rapid pressing can't queue several loads.
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("title", "parent");
					this.GetPresenter().LoadTitleParentScene();
				})
				.AddTo(this);
		}
	}
}
