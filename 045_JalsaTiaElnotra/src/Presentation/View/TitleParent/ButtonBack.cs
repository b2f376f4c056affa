/*
 * Back control for the title parent scene: a tap on the button or the Escape key logs a tap event
 * and plays the hide timeline, and the scene Controller unloads the scene when that timeline
 * stops.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;


namespace JalsaTia.Elnotra.Presentation.View.TitleParent
{
	public class ButtonBack : UIBehaviour,IButtonView
	{
		protected override void Start()
		{
			base.Start();
			this.RegisterEventActivationHandler();
			// ボタンをタップした時
			this.OnPointerDownAsObservable()
				.Take(1)
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ =>
			{
				JalsaTia.Elnotra.Utility.FirebaseAnalytics.Instance.LogEventTap("title_parent", "back");
				// Only the first pointer-down is taken, so the tap stream is opened once and later
				// presses do not open more.
				this.GetPresenter().PlayHideTimeline();
			});
			// Androidの戻るボタンをタップした時
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Take(1)
				.Subscribe(_ => {
				JalsaTia.Elnotra.Utility.FirebaseAnalytics.Instance.LogEventTap("title_parent", "back_android");
				this.GetPresenter().PlayHideTimeline();
			});
		}
	}
}
