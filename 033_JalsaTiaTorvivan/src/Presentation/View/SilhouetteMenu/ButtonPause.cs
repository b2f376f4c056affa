/*
 * Drives the pause control of the silhouette menu: a tap, or the Escape key, opens a confirmation
 * dialog whose first button sends the player back to the menu. OpenableDialog is cleared while the
 * dialog is open and set again when the common dialog scene unloads, which keeps Escape from
 * opening another dialog. Choosing a silhouette hides the control and turns off its raycast
 * target, which also blocks the Escape path.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteMenu
{
	public class ButtonPause : UIBehaviour, IButtonView
	{
		private const string DIALOG_TITLE = "かくにん";
		private const string DIALOG_BODY = "ゲームをやめる？";
		private const string DIALOG_BUTTON_LABEL_MENU = "やめる";
		private const string DIALOG_BUTTON_LABEL_CONTINUE = "つづける";
		private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

		/// <summary>
		/// False from ShowDialog until Resume. Only the Escape path reads it.
		/// </summary>
		private bool OpenableDialog { get; set; } = true;

		protected override void Start()
		{
			base.Start();

			gameObject.RegisterEventActivationHandler();

			// ThrottleFirst drops pointer downs within one second of the last accepted one.
			// Take(1) keeps at most one tap per accepted press.
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics.Instance.LogEventTap("silhouette_menu", "pause");
					Pause();
				})
				.AddTo(this);

			this.OnKeyDownAsObservable(KeyCode.Escape)
				.Where(_ => OpenableDialog)
				.Where(_ => GetComponent<Image>().raycastTarget)
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ =>
				{
					FirebaseAnalytics.Instance.LogEventTap("silhouette_menu", "pause_android");
					Pause();
				})
				.AddTo(this);

			this.GetPresenter().OnSelectSilhouetteAsObservable()
				.Subscribe(_ =>
				{
					this.Hide();
					GetComponent<Image>().raycastTarget = false;
				})
				.AddTo(this);

			this.GetPresenter().OnUnloadCommonDialogSceneAsObservable()
				.Subscribe(_ => Resume())
				.AddTo(this);
		}

		void Pause()
		{
			ShowDialog();
		}

		void Resume()
		{
			OpenableDialog = true;
			Singleton<EventActivator>.Instance.Activate();
		}

		void ShowDialog()
		{
			OpenableDialog = false;
			this.GetPresenter().OpenDialog(
				DIALOG_TITLE,
				DIALOG_BODY,
				DIALOG_BUTTON_LABEL_MENU,
				DIALOG_BUTTON_LABEL_CONTINUE,
				() =>
				{
					this.GetPresenter().TransitionToMenu();
					return false;
				},
				() => true,
				null,
				true,
				FirebaseAnalytics.Instance.GetPavilionName(),
				"silhouette_menu"
			);
		}
	}
}
