/*
 * Static helpers that show and configure the shared UI containers through
 * Assemblies.Core.Root.currentRoot: splash, dialog, spinner, child lock and menu. Each container
 * helper calls ShowContainer, fetches the same container with GetContainer and then sets fields on
 * it. Other helpers create AppLinks under a container or rect. The dialog and child-lock helpers
 * return null without showing anything while a Loading container is under the root. The nested
 * Review class chains these helpers into a rate-the-app flow whose state lives in
 * PreviewLabs.PlayerPrefs.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using ZennoVik.UI.Spinner;
using ZennoVik.UI.ChildLock;
using ZennoVik.UI.Dialog;
using ZennoVik.UI.Loading;
using ZennoVik.UI.Menu;
using ZennoVik.UI.CommonLinks;
using Settings = ZennoVik.Settings.JALVIVIASetting;

namespace ZennoVik.Utilities
{
	public class UI: MonoBehaviour
	{
		/// <summary>
		/// The didFinish callback is assigned to the container only after ShowContainer has
		/// returned.
		/// </summary>
		public static ZennoVik.UI.Splash.Container Splash(ZennoVik.UI.Splash.Container.DidFinishDelegate callback)
		{
			Assemblies.Core.Root.currentRoot.ShowContainer<ZennoVik.UI.Splash.Container>();

			ZennoVik.UI.Splash.Container container = Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Splash.Container>();
			container.didFinish = callback;

			return container;
		}

		/// <summary>
		/// Returns null while a Loading container is found under the root, so callers must allow
		/// for null. GetComponentInChildren also finds derived types, such as
		/// Assemblies.Common.Transition.Container, but without includeInactive only on active
		/// objects. Unset options fall back to a black background with alpha 0 and Vector2.zero for
		/// every margin and the padding. When parent is given, the container is moved under it
		/// after being shown.
		/// </summary>
		public static ZennoVik.UI.Dialog.Container ShowDialog(
			string textMessage,
			string textTitle = null,
			string textButtonPositive = "", string textButtonNegative = "",
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonPositive = null,
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonNegative = null,
			ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonClose = null,
			Nullable<Color> backgroundColor = null, Nullable<float> backgroundAlpha = null,
			int fontSizeMessage = 60, int fontSizeTitle = 75, int fontSizeButton = 60,
			Nullable<Vector2> marginMessage = null, Nullable<Vector2> marginTitle = null, Nullable<Vector2> marginButton = null, Nullable<Vector2> paddingContent = null, TextAnchor textAnchorMessage = TextAnchor.MiddleCenter,
			bool showButtonClose = false,
			bool hasStopTimeScale = false,
			Assemblies.Core.Rect parent = null
		) {

			if (null != Assemblies.Core.Root.currentRoot.GetComponentInChildren<ZennoVik.UI.Loading.Container>())
			{
				return null;
			}
			
			Assemblies.Core.Root.currentRoot.ShowContainer<ZennoVik.UI.Dialog.Container>();

			ZennoVik.UI.Dialog.Container container = Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Dialog.Container>();

			if (null != parent)
			{
				container.transform.SetParent(parent.transform);
			}

			// For example, backgroundAlpha 0.75f with no color gives black at 0.75; passing
			// neither gives black at 0.
			container.backgroundColor = (null == backgroundColor) ? Color.black : backgroundColor.Value;
			container.backgroundAlpha = (null == backgroundAlpha) ? 0.0f : backgroundAlpha.Value;
			container.textTitle = textTitle;
			container.textButtonPositive = textButtonPositive;
			container.textButtonNegative = textButtonNegative;
			container.onSingleTapButtonPositive = onSingleTapButtonPositive;
			container.onSingleTapButtonNegative = onSingleTapButtonNegative;
			container.onSingleTapButtonClose = onSingleTapButtonClose;
			container.fontSizeMessage = fontSizeMessage;
			container.fontSizeTitle = fontSizeTitle;
			container.fontSizeButton = fontSizeButton;
			container.marginMessage = (null == marginMessage) ? Vector2.zero: marginMessage.Value;
			container.marginTitle = (null == marginTitle) ? Vector2.zero: marginTitle.Value;
			container.marginButton = (null == marginButton) ? Vector2.zero: marginButton.Value;
			container.paddingContent = (null == paddingContent) ? Vector2.zero: paddingContent.Value;
			container.textAnchorMessage = textAnchorMessage;
			container.showButtonClose = showButtonClose;
			container.hasStopTimeScale = hasStopTimeScale;
			container.textMessage = textMessage;

			return container;
		}
		/// <summary>
		/// One-button dialog with a localized title, message and button text and hasStopTimeScale
		/// set. Like ShowDialog it returns null while a Loading container is present.
		/// </summary>
		public static ZennoVik.UI.Dialog.Container ShowNetworkErrorDialog()
		{
			string textTitle = Libraries.I18N.GetString("Dialog.NetworkError.Title");
			
			return ShowDialog(
				Libraries.I18N.GetString("Dialog.NetworkError.Message"),
				textTitle,
				Libraries.I18N.GetString("Dialog.NetworkError.ButtonPositive"),
				hasStopTimeScale: true
			);
		}

		/// <summary>
		/// Unlike ShowDialog there is no Loading check, and Show is called on the container
		/// explicitly after ShowContainer. Each option is written only when supplied, and labelText
		/// only when it is also non-empty. Omitted options leave the container's current property
		/// values untouched.
		/// </summary>
		public static ZennoVik.UI.Spinner.Container ShowSpinner(
			string labelText = null, int? labelFontSize = null,
			Color? backgroundColor = null, float? backgroundAlpha = null
		) {

			Assemblies.Core.Root.currentRoot.ShowContainer<ZennoVik.UI.Spinner.Container>();

			ZennoVik.UI.Spinner.Container container = Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Spinner.Container>();

			if (false == string.IsNullOrEmpty(labelText)) {
				container.labelText.Value = labelText;
			}
			
			if (labelFontSize.HasValue) {
				container.labelFontSize.Value = labelFontSize.Value;
			}

			if (backgroundColor.HasValue) {
				container.backgroundColor.Value = backgroundColor.Value;
			}
		
			if (backgroundAlpha.HasValue) {
				container.backgroundAlpha.Value = backgroundAlpha.Value;
			}
			
			container.Show();

			return container;
		}

		public static void HideSpinner()
		{
			Assemblies.Core.Root.currentRoot.HideContainer<ZennoVik.UI.Spinner.Container>();
		}

		public static ZennoVik.UI.ChildLock.Container ChildLock(
			ZennoVik.UI.ChildLock.Container.OnUnlockDelegate onUnlock,
			Assemblies.Core.Rect parent = null
		) {
			// Forwards with null onShow and onHide.
			return ChildLock(onUnlock, null, null, parent);
		}

		/// <summary>
		/// Same Loading-container guard as ShowDialog: returns null and shows nothing while one is
		/// found. The three callbacks are set after ShowContainer, then the container moves under
		/// parent if one is given.
		/// </summary>
		public static ZennoVik.UI.ChildLock.Container ChildLock(
			ZennoVik.UI.ChildLock.Container.OnUnlockDelegate onUnlock,
			ZennoVik.UI.ChildLock.Container.OnShowDelegate onShow,
			ZennoVik.UI.ChildLock.Container.OnHideDelegate onHide,
			Assemblies.Core.Rect parent = null
		) {

			if (null != Assemblies.Core.Root.currentRoot.GetComponentInChildren<ZennoVik.UI.Loading.Container>())
			{
				return null;
			}
			
			Assemblies.Core.Root.currentRoot.ShowContainer<ZennoVik.UI.ChildLock.Container>();

			ZennoVik.UI.ChildLock.Container container = Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.ChildLock.Container>();
			container.onShow = onShow;
			container.onHide = onHide;
			container.onUnlock = onUnlock;
			
			if (null != parent)
			{
				container.transform.SetParent(parent.transform);
			}

			return container;
		}
		
		public static ZennoVik.UI.CommonLinks.AppLink AppLink(Assemblies.Core.Container container, AppLink.Type type, AppLink.Mode mode, Assemblies.Core.Rect.Anchor anchor, Vector2 position, Vector2 imageSize, int depth)
		{
			// Forwards with sortingOrder 0.
			return AppLink(container, type, mode, anchor, position, imageSize, depth, 0);
		}

		/// <summary>
		/// Creates the link as an instance under the given container and copies every argument onto
		/// it. AppLinkInRect does the same under a Rect but does not return the link.
		/// </summary>
		public static ZennoVik.UI.CommonLinks.AppLink AppLink(Assemblies.Core.Container container, AppLink.Type type, AppLink.Mode mode, Assemblies.Core.Rect.Anchor anchor, Vector2 position, Vector2 imageSize, int depth, int sortingOrder)
		{
			ZennoVik.UI.CommonLinks.AppLink link = container.Instantiate<ZennoVik.UI.CommonLinks.AppLink>();
			link.anchor = anchor;
			link.depth = depth;
			link.mode = mode;
			link.position = position;
			link.imageSize = imageSize;
			link.type = type;
			link.sortingOrder = sortingOrder;

			return link;
		}

		public static void AppLinkInRect(Assemblies.Core.Rect rect, AppLink.Type type, AppLink.Mode mode, Assemblies.Core.Rect.Anchor anchor, Vector2 position, Vector2 imageSize, int depth)
		{
			// Forwards with sortingOrder 0.
			AppLinkInRect(rect, type, mode, anchor, position, imageSize, depth, 0);
		}

		public static void AppLinkInRect(Assemblies.Core.Rect rect, AppLink.Type type, AppLink.Mode mode, Assemblies.Core.Rect.Anchor anchor, Vector2 position, Vector2 imageSize, int depth, int sortingOrder)
		{
			ZennoVik.UI.CommonLinks.AppLink link = rect.Instantiate<ZennoVik.UI.CommonLinks.AppLink>();
			link.anchor = anchor;
			link.depth = depth;
			link.mode = mode;
			link.position = position;
			link.imageSize = imageSize;
			link.type = type;
			link.sortingOrder = sortingOrder;
		}

		/// <summary>
		/// Rate-the-app prompt. Show asks ShouldShow, then opens a question dialog. Its positive
		/// button leads to the store review dialog and its negative button to the support dialog,
		/// each opened only once the question dialog has gone. The private constructor leaves Show
		/// as the only place an instance is created, and each instance serves one prompt.
		/// </summary>
		public class Review
		{
			private enum ShowCycleMode
			{
				None,
				Count,
				Time,
				Force
			}

			/// <summary>
			/// Every use of these keys passes UnityEngine.Application.version to Sprintf, so the
			/// never-show flag and the last-shown stamp are kept per app version. The cycle-count
			/// key has no {0} slot, so it is the same key for every version.
			/// </summary>
			private const string PREFS_KEY_NEVER_SHOW = "REVIEW_NEVER_SHOW_{0}";
			private const string PREFS_KEY_SHOW_CYCLE_COUNT = "REVIEW_SHOW_CYCLE_COUNT";
			private const string PREFS_KEY_LAST_SHOWN_TIMESTAMP = "REVIEW_LAST_SHOWN_TIMESTAMP_{0}";
			/// <summary>
			/// Filled with the localized app name, the app version and the localized question: the
			/// name with the version in brackets on the first line, the question on the next.
			/// </summary>
			private const string DIALOG_QUESTION_MESSAGE = "{0}（v{1}）\n{2}";
			private const string SUPPORT_URL = "mailto:{0}?subject={1}&body={2}";
			private const string STORE_URL = "market://details?id={0}";

			private Review()
			{
				// プライベートコンストラクタ
			}
			
			private string GetStoreURL()
			{
				return STORE_URL.Sprintf(ZennoVik.Settings.JALVIVIASetting.instance.googlePlayPackageName);
			}
			
			/// <summary>
			/// Builds a mailto link from the localized Android address and subject and the shared
			/// body text; this code applies no URL escaping to them.
			/// </summary>
			private string GetSupportURL()
			{
				return SUPPORT_URL.Sprintf(
					Libraries.I18N.GetString("Support.Mail.Address.Android"),
					Libraries.I18N.GetString("Support.Mail.Subject.Android"),
					Libraries.I18N.GetString("Support.Mail.Body")
				);
			}
			
			private void UpdateLastShownTimestamp()
			{
				// The stamp is wall-clock seconds, so it stays comparable across sessions.
				PreviewLabs.PlayerPrefs.SetFloat(PREFS_KEY_LAST_SHOWN_TIMESTAMP.Sprintf(UnityEngine.Application.version), GetCurrentTimestamp());
			}

			/// <summary>
			/// Seconds since the Unix epoch, as a float. Above 2^30, about 1.07 billion, a float
			/// steps by 128 seconds, which is small beside the hour-based cycle in ShouldShow.
			/// </summary>
			private static float GetCurrentTimestamp()
			{
				return (float)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
			}

			public static void Show()
			{
				// ShouldShow writes the countdown in Count mode, so each call to Show moves that
				// countdown on even when nothing is shown.
				if (ShouldShow() == false)
				{
					return;
				}

				UI.Review review = new UI.Review();
				review.ShowQuestionDialog(
					onSingleTapButtonPositive: delegate {
						review.ShowReviewDialogWithWait();
						return true;
					},
					onSingleTapButtonNegative: delegate {
						review.ShowSupportDialogWithWait();
						return true;
					}
				);
			}

			/// <summary>
			/// Settings come from I18N with defaults of mode Count, count 3 and one hour. Force
			/// skips the never-show flag and always returns true. None, and any mode value outside
			/// the enum, return false.
			/// </summary>
			private static bool ShouldShow()
			{
				ShowCycleMode mode = (ShowCycleMode)Libraries.I18N.GetInt("Dialog.Review.ShowCycle.Mode", (int)ShowCycleMode.Count);
				int cycleCount = Libraries.I18N.GetInt("Dialog.Review.ShowCycle.Count", 3);
				float cycleTime = Libraries.I18N.GetFloat("Dialog.Review.ShowCycle.Hour", 1.0f) * 60.0f * 60.0f; // 時間を秒数に変換
				bool neverShow = (mode == ShowCycleMode.Force) ? false : PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_NEVER_SHOW.Sprintf(UnityEngine.Application.version));

				if (neverShow) {
					// 一度「ありがとう」を選択していたらもう出さない
					return false;
				}

				switch (mode) {
					case ShowCycleMode.Count:
						{
							// Trace with cycleCount 3 and no stored value: the first call reads 3,
							// stores 2 and returns false, and the second stores 1 and returns
							// false. The third computes 0, stores 3 again and returns true, so the
							// prompt is due on every third call. A cycleCount of 1 or less makes
							// every call return true.
							int current = PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_SHOW_CYCLE_COUNT.Sprintf(UnityEngine.Application.version), cycleCount) - 1;
							if (current <= 0)
							{
								// The count is reset as soon as the prompt is due, whether or not
								// the dialog then opens.
								PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_SHOW_CYCLE_COUNT.Sprintf(UnityEngine.Application.version), cycleCount);
								return true;
							}
							else
							{
								PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_SHOW_CYCLE_COUNT.Sprintf(UnityEngine.Application.version), current);
								return false;
							}
						}

					// With the default one hour, cycleTime is 3600, so this returns true once at
					// least 3600 seconds separate now from the stored stamp.
					case ShowCycleMode.Time:
						{
							float current = GetCurrentTimestamp();
							// With no stored stamp the current time is stored, so nothing shows
							// until cycleTime has passed from then.
							float last = PreviewLabs.PlayerPrefs.GetFloat(PREFS_KEY_LAST_SHOWN_TIMESTAMP.Sprintf(UnityEngine.Application.version), float.NaN);
							if (float.IsNaN(last))
							{
								PreviewLabs.PlayerPrefs.SetFloat(PREFS_KEY_LAST_SHOWN_TIMESTAMP.Sprintf(UnityEngine.Application.version), current);
								last = current;
							}
							// Apart from that first stamp, it only changes when a dialog is
							// closed or answered.
							return (cycleTime <= current - last);
						}

					case ShowCycleMode.Force:
						return true;
				}
				
				return false;
			}

			/// <summary>
			/// The question dialog has no title. Its close button records the time, while the
			/// positive and negative callbacks come from Show and leave that to the follow-up
			/// dialogs.
			/// </summary>
			private void ShowQuestionDialog(
				ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonPositive,
				ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonNegative
			) {
				string textMessage = DIALOG_QUESTION_MESSAGE.Sprintf(
					Libraries.I18N.GetString("Dialog.Review.AppName"),
					UnityEngine.Application.version,
					Libraries.I18N.GetString("Dialog.Review.Question.Message")
				);
				string textButtonPositive = Libraries.I18N.GetString("Dialog.Review.Question.ButtonPositive");
				string textButtonNegative = Libraries.I18N.GetString("Dialog.Review.Question.ButtonNegative");

				UI.ShowDialog(
					textMessage,
					null,
					textButtonPositive,
					textButtonNegative,
					onSingleTapButtonPositive,
					onSingleTapButtonNegative,
					onSingleTapButtonClose: delegate {
						UpdateLastShownTimestamp();
						return true;
					},
					backgroundColor: Color.black,
					backgroundAlpha: 0.75f,
					textAnchorMessage: TextAnchor.MiddleCenter,
					showButtonClose: true
				);
			}

			/// <summary>
			/// A button callback runs while the question dialog still exists. This sequence
			/// therefore polls until GetContainer finds no dialog container and only then shows the
			/// review dialog.
			/// </summary>
			private void ShowReviewDialogWithWait()
			{
				Assemblies.Core.Root.currentRoot.sequence.Init("ReviewDialog", false, -1)
				.WaitForResult(delegate {
					if (null != Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Dialog.Container>())
					{
						return false;
					}
					return true;
				})
				.Add(delegate {
					ShowReviewDialog();
				})
				.Run();
			}
			
			/// <summary>
			/// Positive opens a child lock first, and only unlocking opens the store page and sets
			/// the never-show flag; the stamp is updated at once on the tap. If ChildLock returns
			/// null because a Loading container is present, neither the store nor the flag is
			/// reached. Negative sets never-show without opening anything. Close only updates the
			/// stamp, so the prompt can return on a later cycle.
			/// </summary>
			private void ShowReviewDialog()
			{
				string textTitle = Libraries.I18N.GetString("Dialog.Review.Title");
				string textMessage = Libraries.I18N.GetString("Dialog.Review.Message");
				string textButtonPositive = Libraries.I18N.GetString("Dialog.Review.ButtonPositive");
				string textButtonNegative = Libraries.I18N.GetString("Dialog.Review.ButtonNegative");

				UI.ShowDialog(
					textMessage,
					textTitle,
					textButtonPositive,
					textButtonNegative,
					onSingleTapButtonPositive: delegate {
						UI.ChildLock(delegate {
							Application.OpenURL(GetStoreURL());
							PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_NEVER_SHOW.Sprintf(UnityEngine.Application.version), true);
							// Flush persists the flag at once.
							PreviewLabs.PlayerPrefs.Flush();
						});
						UpdateLastShownTimestamp();
						return true;
					},
					onSingleTapButtonNegative: delegate {
						PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_NEVER_SHOW.Sprintf(UnityEngine.Application.version), true);
						PreviewLabs.PlayerPrefs.Flush();
						UpdateLastShownTimestamp();
						return true;
					},
					onSingleTapButtonClose: delegate {
						UpdateLastShownTimestamp();
						return true;
					},
					backgroundColor: Color.black,
					backgroundAlpha: 0.75f,
					textAnchorMessage: TextAnchor.MiddleCenter,
					showButtonClose: true
				);
			}
			
			/// <summary>
			/// Same wait as ShowReviewDialogWithWait, so the support dialog opens only after the
			/// question dialog is gone.
			/// </summary>
			private void ShowSupportDialogWithWait()
			{
				Assemblies.Core.Root.currentRoot.sequence.Init("SupportDialog", false, -1)
				.WaitForResult(delegate {
					if (null != Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Dialog.Container>())
					{
						return false;
					}
					return true;
				})
				.Add(delegate {
					ShowSupportDialog();
				})
				.Run();
			}

			/// <summary>
			/// The support path never sets the never-show flag, so the prompt can come back on a
			/// later cycle. The positive button opens the mail link only after the child lock is
			/// unlocked, and the stamp is updated on the tap either way.
			/// </summary>
			private void ShowSupportDialog()
			{
				string textMessage = Libraries.I18N.GetString("Dialog.Support.Message");
				string textTitle = Libraries.I18N.GetString("Dialog.Support.Title");
				string textButtonPositive = Libraries.I18N.GetString("Dialog.Support.ButtonPositive");

				UI.ShowDialog(
					textMessage,
					textTitle,
					textButtonPositive,
					onSingleTapButtonPositive: delegate {
						UI.ChildLock(delegate {
							Application.OpenURL(GetSupportURL());
						});
						UpdateLastShownTimestamp();
						return true;
					},
					onSingleTapButtonClose: delegate {
						UpdateLastShownTimestamp();
						return true;
					},
					backgroundColor: Color.black,
					backgroundAlpha: 0.75f,
					marginMessage: new Vector2(60, 30),
					textAnchorMessage: TextAnchor.MiddleLeft,
					showButtonClose: true
				);
			}
		}

		/// <summary>
		/// Callbacks are assigned after ShowContainer; unlike ShowDialog there is no
		/// Loading-container guard.
		/// </summary>
		public static ZennoVik.UI.Menu.Container Menu(ZennoVik.UI.Menu.Container.OnCloseMenu onCloseMenu, ZennoVik.UI.Menu.Container.OnStartPavilion onStartPavilion)
		{
			Assemblies.Core.Root.currentRoot.ShowContainer<ZennoVik.UI.Menu.Container>();

			ZennoVik.UI.Menu.Container container = Assemblies.Core.Root.currentRoot.GetContainer<ZennoVik.UI.Menu.Container>();
			container.onCloseMenu = onCloseMenu;
			container.onStartPavilion = onStartPavilion;

			return container;
		}
	}
}
