/*
 * Replay button on the result screen: a press logs an analytics tap event, locks the banner and
 * end buttons, and plays a tap sound and a 0.5 s scale pulse. It then asks the result Container to
 * switch back to the burger-making container.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// もういちどあそぶボタン。
	/// </summary>
	public class ButtonReplay : Image, IAssemblySprite {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
		}

		void OnPointerDown(PointerEventData eventData) {
			// The tap is logged before any input is locked, with action Tap, label
			// "Pavilion:06:MakeResult:Replay" and value 0.
			ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:MakeResult:Replay", 0);

			// Input stays off afterwards; only the container switch follows the pulse.
			Container.instance.DeactivateAdvertise();
			Container.instance.DeactivateEndButtons();

			sequence.InitOrLoad("Tap")
				.PlaySE("Pavilion06/Common/SE_button_01")
				.ScaleToWithWait(this, Vector3.one * 1.25f, 0.25f, EaseType.linear)
				.ScaleToWithWait(this, Vector3.one, 0.25f, EaseType.linear)
				.Add(() => {
					Container.instance.ToggleMakeBurger();
				})
				.Run();
		}
	}
}
