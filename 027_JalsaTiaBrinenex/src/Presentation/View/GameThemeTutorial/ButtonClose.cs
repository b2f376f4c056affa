/*
 * Drives the close button of the game theme tutorial. The button is shown or hidden as the
 * presenter's tutorial stream reports whether the tutorial was watched. The end of the Tutorial2
 * timeline marks the tutorial as watched. A tap, or an Escape press once the button's Image
 * accepts raycasts, logs an analytics tap and asks the presenter to close.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.GameThemeTutorial
{
	using System.Linq;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityModule;
    using CAFU.Timeline.Presentation.Presenter;
	using TimelineName = JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
	using Common.Button.Presentation.View;

    public class ButtonClose : UIBehaviour, IButtonView, CAFU.Core.Presentation.View.IView
    {
		protected override void Start()
		{
			base.Start();

            this.RegisterEventActivationHandler();

			this.GetPresenter().OnChangeTutorialAsObservable()
				.Subscribe(watched => {
					// A false value deactivates this GameObject, hiding the button.
					this.gameObject.SetActive(watched);
				});

			this.GetPresenter().GetPlayableDirector(TimelineName.GameTheme_Tutorial.Tutorial2)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => {
					this.GetPresenter().Watched();
				});

			// 「閉じる」ボタンのハンドリング
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ => {
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("game_theme_tutorial", "close");
					this.GetPresenter().OnClickButtonClose();
				});

			// 「閉じる」ボタンを Androidのバックキーで押下できるようにする
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.SkipWhile(_ => this.GetComponent<UnityEngine.UI.Image>().raycastTarget == false)
				.First()
				.SelectMany(_ => this.TapAsObservable())
				.Subscribe(_ => {
					// Escape presses are skipped while this Image has raycastTarget false. First
					// takes the first press after that, so the key stream handles one press and
					// then completes.
					JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("game_theme_tutorial", "close_android");
					this.GetPresenter().OnClickButtonClose();
				})
				.AddTo(this);

		}

    }

}
