/*
 * A link button inside the stamina help window: a press squashes it to 0.8 scale and springs it
 * back to full size over 1 s. After that, the analytics tap and the opening of a localized guide
 * link sit behind a ChildLock prompt, and input is turned back on at the end.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.UI.ChildLock;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assemblies.Pavilion05.Title
{
	public class ButtonStaminaHelpLink : Image, IAssemblySprite
	{

		public ButtonStaminaHelpLink()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		private void OnPointerDown(PointerEventData eventData)
		{
			eventReceivable = false;
			// The sequence uses Init rather than InitOrLoad, so each press starts a fresh
			// "PointerDownDetailButton" sequence.
			sequence.Init("PointerDownDetailButton", false, -1).Add(() => {
				scale = Vector3.one * 0.8f;
			}).ScaleToWithWait(this, Vector3.one, 1f, EaseType.easeOutElastic, LoopType.none).Add(() => {
				ZennoVik.UI.ChildLock.Container.OnUnlockDelegate onUnlock = () => {
					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:05:Title:PelvezaPointHelp", 0);
					// The height-to-width ratio picks the link: a size of (1536, 2048) gives 1.33,
					// below 1.4, so the tablet URL is used, while (1080, 1920) gives 1.78 and uses
					// the other URL.
					if (Container.instance.size.y / Container.instance.size.x < 1.4f)
					{
						URLOpener.AddComponentTo(this, I18N.GetString("pelveza_point_guide_url_tablet", string.Empty, false, false), string.Empty, false, true).OpenURL();
					}
					else
					{
						URLOpener.AddComponentTo(this, I18N.GetString("pelveza_point_guide_url_others", string.Empty, false, false), string.Empty, false, true).OpenURL();
					}
				};
				// The analytics event and the URL open both live in onUnlock, so they happen only
				// if ChildLock invokes it.
				ZennoVik.Utilities.UI.ChildLock(onUnlock, null);
				// Input returns when the sequence reaches this step, so the link can be pressed
				// again.
				eventReceivable = true;
			}).Run();
		}
	}
}
