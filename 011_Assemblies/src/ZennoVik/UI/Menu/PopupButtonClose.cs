/*
 * Closes a menu popup when pressed. OnPointerDown is registered in Perform after the base
 * coroutine finishes. It first calls DeactivatePopup on the shared Container instance, then logs a
 * Firebase "tap" event with the current banner's id and redirect URL from
 * PopupModelBanners.Instance. Last it runs an animation sequence: a sound plays, the button snaps
 * to 0.8 scale and springs back to full size over 0.5 seconds, and only then is HidePopup called.
 * Activate and Deactivate just toggle eventReceivable.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Firebase.Analytics;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	/// <summary>
	/// Popup button close.
	/// </summary>
	public class PopupButtonClose : Image, IAssemblySprite
	{

		public PopupButtonClose ()
		{
		}

		/// <summary>
		/// Prepare this instance.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();
			onPrepareDelegateList.Add (() => {
				return(true);
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
		}

		/// <summary>
		/// Activate the close button.
		/// </summary>
		public void Activate ()
		{
			this.eventReceivable = true;
		}

		/// <summary>
		/// Deactivate the close button.
		/// </summary>
		public void Deactivate ()
		{
			this.eventReceivable = false;
		}

		/// <summary>
		/// Raises the pointer down event.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerDown (PointerEventData eventData = null)
		{
			Container.instance.DeactivatePopup ();
			Firebase.Analytics.FirebaseAnalytics.LogEvent (
				"tap",
					new Parameter ("pavilion", "jalsatia"),
					new Parameter ("screen", "banner"),
					new Parameter ("trigger", "menu"), 
					new Parameter ("item", "cancel"),
					new Parameter ("url", PopupModelBanners.Instance.RedirectURL),
					new Parameter ("banner_id", PopupModelBanners.Instance.BannerId)
			);

			sequence.InitOrLoad ("PointerDownCloseButton")
            .PlaySE("ZennoVikMenu/SE_button_back")
			.Add (() => {
				// Scale is set to 0.8 first so the next step has something to grow back from;
				// HidePopup runs only after that 0.5-second scale finishes.
				scale = Vector3.one * 0.8f;
			})
			.ScaleToWithWait (this, new Vector3 (1f, 1f, 1f), 0.5f, EaseType.easeOutElastic)
			.Add (() => {
				Container.instance.HidePopup ();
			})
			.Run ();
		}

	}

}
