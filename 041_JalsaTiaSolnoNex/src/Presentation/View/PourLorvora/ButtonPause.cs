/*
 * Pause button for the pour-lorvora game. A tap or the Escape key logs analytics, tells the
 * presenter to pause via OnToggleStart and opens a quit-or-continue dialog. Choosing quit moves to
 * the menu scene. When the common dialog scene unloads, the button allows the dialog again, tells
 * the presenter to resume and reactivates events. Subscriptions are tied to this component's
 * lifetime through AddTo.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Diagnostics;
using UniRx.Triggers;
using UnityModule;
using System;
using System.Linq;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	public class ButtonPause : UIBehaviour, IButtonView
	{
		//======================================
		// Private constant
		//======================================
		private const string DIALOG_TITLE = "かくにん";
		private const string DIALOG_BODY = "ゲームをやめる？";
		private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
		private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
		/// <summary>
		/// Throttle window: further pointer-downs or Escape presses within one second of an
		/// accepted one are dropped.
		/// </summary>
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

		//======================================
		// Property
		//======================================
		private bool OpenableDialog { get; set; } = true;
		private Image Image { get; set; }

		//======================================
		// UnityEventMethod
		//======================================
		protected override void Start()
		{
			base.Start();
			this.Image = this.GetComponent<Image>();
			this.RegisterEventActivationHandler();
			this.OnPointerDownAsObservable()
				.ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable(true, true).Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<global::JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventTap("pour_lorvora", "pause");
					this.Pause();
				})
				.AddTo(this);
			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => this.Image.raycastTarget && this.OpenableDialog)
				.SkipWhile(_ => this.GetPresenter().LoadedAdditiveScene())
				.ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable(true, true).Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics<global::JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventTap("pour_lorvora", "pause_android");
					this.Pause();
				})
				.AddTo(this);
			// Resume is driven by the common dialog scene unloading, not by the dialog button
			// callbacks below.
			this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
				.Subscribe(_ => this.Resume())
				.AddTo(this);
		}

		//======================================
		// Private method
		//======================================
		private void Pause()
		{
			this.GetPresenter().OnToggleStart();
			this.ShowDialog();
		}

		private void Resume()
		{
			this.OpenableDialog = true;
			this.GetPresenter().OnToggleFinish();
			EventActivator.Instance.Activate();
		}

		private void ShowDialog()
		{
			this.OpenableDialog = false;
			this.GetPresenter().OpenDialog(
				title: DIALOG_TITLE,
				body: DIALOG_BODY,
				buttonPositive: DIALOG_BUTTON_LABEL_MENU,
				buttonNegative: DIALOG_BUTTON_LABEL_CONTINUE,
				onTapButtonPositive: () =>
				{
					this.GetPresenter().TransitionToMenuScene();
					return false;
				},
				onTapButtonNegative: () => true,
				onClose: null,
				shouldRemoveButtonClose: true,
				pavilionName: FirebaseAnalytics<global::JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
				triggerName: "pour_lorvora"
			);
		}
	}

}
