/*
 * Pauses the map game through a confirmation dialog, opened by a tap or by the Escape key. Both
 * paths set DialogOpened and wait for a tap before calling Pause, and unloading the dialog scene
 * clears the flag. Pause freezes time and disables events until the dialog reports hidden, then
 * restores both.
 */
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.Router;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
	[RequireComponent(typeof(Image))]
	public class ButtonPause : UIBehaviour, IButtonView, IView
	{
		const string DialogTitle = "かくにん";
		const string DialogBody = "ゲームをやめる？";
		const string DialogButtonLabelMenu = "やめる";
		const string DialogButtonLabelContinue = "つづける";

		const float DurationSecondsActiveButton = 1.0F;

		float OriginalTimeScale { get; set; }

		bool DialogOpened { get; set; }

		protected new void Start ()
		{
			base.Start ();

			this.RegisterEventActivationHandler(true);

			// ThrottleFirst drops presses that come within 1 s of the last accepted one.
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(DurationSecondsActiveButton))
				.Do(_ => DialogOpened = true)
				.SelectMany(_ => this.TapAsObservable(true, true).First())
				.Subscribe(_ => {
					FirebaseAnalytics<FirebaseAnalytics>.Instance
						.LogEventTap("map", "pause");
					Pause(); 
				})
				.AddTo(this);

			this.OnKeyDownAsObservable(KeyCode.Escape)
				.SkipWhile(x => !GetComponent<Image>().raycastTarget)
				.Where(_ => !DialogOpened && !this.GetPresenter().InEvent)
				.Do(_ => DialogOpened = true)
				.SelectMany(_ => this.TapAsObservable(true, true).First())
				.Subscribe(_ => {
					FirebaseAnalytics<FirebaseAnalytics>.Instance
						.LogEventTap("map", "pause_android");
					Pause(); 
				})
				.AddTo(this);

			this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
				.Subscribe(_ => DialogOpened = false)
				.AddTo(this);
		}

		void Pause ()
		{
			// Saved so the continue path can restore the speed the game had before pausing.
			OriginalTimeScale = Time.timeScale;
			Time.timeScale = 0.0F;

			this.GetPresenter().OpenDialog(
				DialogTitle,
				DialogBody,
				DialogButtonLabelMenu,
				DialogButtonLabelContinue,
				() => {
					// Time.timeScale is global, so it is reset to 1 before leaving; otherwise the
					// title would start frozen.
					Time.timeScale = 1.0F;
					this.GetPresenter().GoBackToTitle();
					return false;
				},
				() => true,
				() => {
					// Time and events come back only after the dialog has hidden, not when the
					// button is pressed.
					PresenterContainer.Instance.GetPresenter<DialogPresenter>("Common_Dialog")
						.OnHiddenAsObservable()
						.First()
						.Subscribe(__ => {
							EventActivator.Instance.Activate();
							Time.timeScale = OriginalTimeScale;
						})
						.AddTo(this);
				},
				true,
				FirebaseAnalytics<FirebaseAnalytics>.Instance.GetPavilionName(),
				"map"
			);

			EventActivator.Instance.Deactivate();

			IDisposable checkDialocOpenStream = Disposable.Empty;
			checkDialocOpenStream = Observable
				.EveryUpdate()
				.Where(_ => this.GetPresenter().HasDialogShown())
				.Subscribe(_ =>
					{
						checkDialocOpenStream.Dispose();
					})
				.AddTo(this);
		}
	}
}
