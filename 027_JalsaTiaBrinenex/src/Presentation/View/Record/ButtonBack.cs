/*
 * Back button of the record screen. A pointer-down followed by a tap, or an accepted Escape press,
 * logs a back event tagged with the current game mode and calls the presenter's OnClickButtonBack.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Record
{
	using System.Linq;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using System;
	using UnityModule;
    using CAFU.Core.Presentation.View;
    using CAFU.Routing.Presentation.View.Launcher;
	using Common.Button.Presentation.View;

    public class ButtonBack : UIBehaviour, IButtonView, IView
	{
		protected override void Start()
		{
			base.Start();

            this.RegisterEventActivationHandler();

			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ => {
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("record", "back", this.GetPresenter().GetCurrentGameMode());
					this.GetPresenter().OnClickButtonBack();
				});

			// 「閉じる」ボタンを Androidのバックキーで押下できるようにする
			this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
				.SkipWhile(_ => this.GetComponent<UnityEngine.UI.Image>().raycastTarget == false)
				.First()
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ => {
					// Escape is ignored until a press arrives while the presenter reports no
					// additive scene loaded, and then until this Image has raycastTarget true.
					// First lets one press through and ends the key stream.
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("record", "back_android", this.GetPresenter().GetCurrentGameMode());
					this.GetPresenter().OnClickButtonBack();
				})
				.AddTo(this);

		}

    }
}
