/*
 * The popup's banner picture, loaded from the banner model's image. A pointer-down deactivates the
 * popup and logs an analytics tap carrying the redirect URL and the banner id. It then plays a
 * sound, snaps to 0.8 scale and springs back to 1 over 0.5 seconds. Only after that does it ask
 * the Container to hide the popup with the redirect URL.
 */
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class PopupBanner : Image, IAssemblyRawImage
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
			ResourceLoader.instance.LoadImage(this, PopupModelBanners.Instance.BannerImage);
			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		public void Activate ()
		{
			eventReceivable = true;
		}

		public void Deactivate ()
		{
			eventReceivable = false;
		}

		void OnPointerDown (PointerEventData eventData)
		{
			// Runs at the moment of the tap, before any sound or animation.
			Container.instance.DeactivatePopup();
			FirebaseAnalytics.LogEvent("tap", new Parameter("pavilion", "jalsatia"), new Parameter("screen", "banner"), new Parameter("trigger", "menu"), new Parameter("item", "banner"), new Parameter("url", PopupModelBanners.Instance.RedirectURL), new Parameter("banner_id", (long)PopupModelBanners.Instance.BannerId));

			sequence.InitOrLoad("PointerDownBanner")
				.PlaySE("ZennoVikMenu/SE_button_back")
				.Add(() =>
				{
					scale = Vector3.one * 0.8f;
				})
				.ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 0.5f, Tweens.EaseType.easeOutElastic)
				.Add(() =>
				{
					// The redirect URL is handed on only after the 0.5 second spring-back.
					Container.instance.HidePopup(PopupModelBanners.Instance.RedirectURL);
				})
				.Run();
		}
	}
}
