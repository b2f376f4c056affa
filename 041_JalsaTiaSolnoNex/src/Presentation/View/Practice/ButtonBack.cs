/*
 * Sends the practice screen back on a tap or the Escape key. Each path takes only its first
 * trigger and passes through the tap stream. It logs an analytics tap labelled back or
 * back_android, then calls the presenter's back handler.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Practice
{
	public class ButtonBack : UIBehaviour, IButtonView
	{
		#region Monobehaviour lifecycle

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			this.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("practice", "back");

					this.GetPresenter().OnButtonBackClick();
				});

			// Escape has no raycast condition here, so it is accepted whenever this subscription
			// is live.
			this.OnKeyDownAsObservable(KeyCode.Escape)
			.Take(1)
			.SelectMany(_ => this.TapAsObservable())
			.Subscribe(_ =>
			{
				FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("practice", "back_android");

				this.GetPresenter().OnButtonBackClick();
			});
		}

		#endregion
	}
}
