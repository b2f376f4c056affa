/*
 * Lets the player leave the menu with a back button or the Escape key. A pointer-down followed by
 * a tap logs a back event and calls the menu presenter's OnClickButtonBack. The Escape path logs a
 * separate back_android event and makes the same call.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Menu
{
	using System.Linq;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityModule;
    using CAFU.Core.Presentation.View;
    using CAFU.Routing.Presentation.View.Launcher;
    using CAFU.Timeline.Presentation.Presenter;
	using TimelineName = JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
	using Common.Button.Presentation.View;

    public class ButtonBack : UIBehaviour, IView, IButtonView
	{
		/// <summary>
		/// Starts this instance.
		/// </summary>
		protected override void Start()
		{
            this.RegisterEventActivationHandler();

			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ => {
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "back");
					this.GetPresenter().OnClickButtonBack();
				});

			// 「戻る」ボタンを Androidのバックキーで押下できるようにする
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.SkipWhile(_ => this.GetComponent<UnityEngine.UI.Image>().raycastTarget == false)
				.First()
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ => {
					// The key stream ignores Escape while this object's Image has raycastTarget
					// false, and it completes after the first press it lets through.
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("menu", "back_android");
					this.GetPresenter().OnClickButtonBack();
				})
				.AddTo(this);

		}
	}
}
