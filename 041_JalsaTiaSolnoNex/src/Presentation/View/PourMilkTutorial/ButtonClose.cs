/*
 * Closes the tutorial by a tap or by the Escape key. Each path takes only its first trigger and
 * then hands off to the tap stream. It logs an analytics tap with its own label and calls the
 * presenter's close handler.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilkTutorial
{
	public class ButtonClose : UIBehaviour, IButtonView
	{
		#region Property

		Image Image { get; set; }

		#endregion

		#region MonoBehaviour lifecycle

		protected override void Start()
		{
			base.Start();

			this.RegisterEventActivationHandler();

			Image = GetComponent<Image>();

			this.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("pour_milk_tutorial", "close");

					this.GetPresenter().OnClickButtonClose();
				});

			// Escape counts only while the image on this object is a raycast target; the image is
			// fetched in Start before this filter is built.
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => Image.raycastTarget)
				.Take(1)
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ =>
				{
					FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("pour_milk_tutorial", "close_android");

					this.GetPresenter().OnClickButtonClose();
				});
		}

		#endregion
	}
}
