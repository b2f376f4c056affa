/*
 * A banner popup that starts fully transparent, with a canvas group that does not block input.
 * Perform builds a background, a banner and a close button. After performing, it either marks the
 * banner as shown and asks the Container to show it, or asks the Container to hide it. Show fades
 * in over 0.5 seconds and then enables input on the children. Hide fades out and then follows an
 * optional redirect, either opening it externally or starting a mapped pavilion.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik.UI.Menu
{
	public class Popup : Rect
	{
		/// <summary>
		/// Flips at the start of Show and Hide, before their fades finish.
		/// </summary>
		public bool Showing = false;
		/// <summary>
		/// A redirect containing this prefix is handled inside the app instead of being opened
		/// externally.
		/// </summary>
		const string CUSTOM_URL_SCHEMA = "jalsatia://";

		/// <summary>
		/// Every in-app link the banner may hold must be a key here, or ShowRedirectURL
		/// ignores it.
		/// </summary>
		static readonly Dictionary<string, string> DIRECT_LAUNCH_PAVILION_NAMES = new Dictionary<string, string>()
		{
			{ "jalsatia:///launch/pavilion01", "Pavilion01" }
			, { "jalsatia:///launch/pavilion02", "Pavilion02" }
			, { "jalsatia:///launch/pavilion03", "Pavilion03" }
			, { "jalsatia:///launch/pavilion04", "Pavilion04" }
			, { "jalsatia:///launch/pavilion05", "Pavilion05" }
			, { "jalsatia:///launch/pavilion06", "Pavilion06" }
			, { "jalsatia:///launch/academy", "Pavilion_Academy" }
			, { "jalsatia:///launch/elnotra", "Pavilion_Elnotra" }
			, { "jalsatia:///launch/solnonex", "Pavilion_SolnoNex" }
			, { "jalsatia:///launch/brinenex", "Pavilion_Brinenex" }
			, { "jalsatia:///launch/torvivan", "Pavilion_Torvivan" }
			, { "jalsatia:///launch/ixdefen", "Pavilion_Ixdefen" }
			, { "jalsatia:///launch/velnedex", "Pavilion_Velnedex" }
			, { "jalsatia:///launch/obdara", "Pavilion_Obdara" }
			, { "jalsatia:///launch/norterel", "Pavilion_Norterel" }
		};

		/// <summary>
		/// These fields are assigned in Perform; Activate, Deactivate and Cancel use them.
		/// </summary>
		PopupBackground background;
		PopupBanner banner;
		PopupButtonClose buttonClose;

		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				AddCanvasGroup(false, false, false);
				return true;
			});

			onPrepareDelegateList.Add(() =>
			{
				if (uCanvasGroup == null) return false;
				// Starts invisible, so Show's fade-in runs from alpha 0.
				alpha = 0;
				return true;
			});

			// Registers OnPerformed, which decides whether the popup is shown or hidden.
			didPerformDelegateList.Add(OnPerformed);
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			background = Instantiate<PopupBackground>();
			banner = Instantiate<PopupBanner>();
			buttonClose = Instantiate<PopupButtonClose>();
		}

		void OnPerformed ()
		{
			// If the banner is not yet marked shown, it is marked before showing. Otherwise the
			// popup hides with no redirect.
			if (!PopupModelBanners.Instance.IsShownPopupBanner())
			{
				PopupModelBanners.Instance.SetShownPopupBanner();
				Container.instance.ShowPopup();
				return;
			}
			Container.instance.HidePopup(null);
		}

		void Activate ()
		{
			background.Activate();
			banner.Activate();
			buttonClose.Activate();
		}

		public void Deactivate ()
		{
			background.Deactivate();
			banner.Deactivate();
			buttonClose.Deactivate();
		}

		public void Show ()
		{
			Showing = true;
			// Activate runs only after the 0.5 second fade, so the children do not take input
			// while fading in.
			sequence.InitOrLoad("ShowPopup")
				.FadeInWithWait(this, 0.5f, Tweens.EaseType.easeInOutSine)
				.Add(() => Activate())
				.Run();
		}

		public void Hide (string redirectURL = null)
		{
			Showing = false;
			sequence.InitOrLoad("HidePopup")
				.FadeOutWithWait(this, 0.5f, Tweens.EaseType.easeInOutSine)
				.Add(() =>
				{
					// A null or empty redirect ends the sequence after the fade without any
					// navigation.
					if (string.IsNullOrEmpty(redirectURL))
					{
						return;
					}
					ShowRedirectURL(redirectURL);
				})
				.Run();
		}

		public void Cancel()
		{
			// Cancels through the close button's own pointer-down handler, passing no event data.
			buttonClose.OnPointerDown(null);
		}

		void ShowRedirectURL(string redirectURL)
		{
			if (!redirectURL.Contains(CUSTOM_URL_SCHEMA))
			{
				Application.OpenURL(redirectURL);
			}else{
				string pavilionName;
				if (DIRECT_LAUNCH_PAVILION_NAMES.TryGetValue(redirectURL, out pavilionName) && Container.instance.onStartPavilion != null)
				{
					Container.instance.onStartPavilion(pavilionName);
				}
			}
		}
	}
}
