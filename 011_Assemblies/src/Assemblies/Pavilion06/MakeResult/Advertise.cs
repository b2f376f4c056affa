/*
 * Banner ad for the result screen: Perform places an app-link banner, and every press locks the
 * result Container's end buttons for half a second through the Container's shared instance.
 */
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// 広告。
	/// </summary>
	public class Advertise : ZennoVik.Assemblies.Core.Rect {
		public override void Prepare() {
			base.Prepare();

			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return base.Perform();

			// Each press first turns off the home, end and replay buttons, then uses the "Delay"
			// sequence to turn them back on after 0.5 seconds.
			AddEventHandler(EventTriggerType.PointerDown, (eventData) => {
				Container.instance.DeactivateEndButtons();
				sequence.InitOrLoad("Delay")
					.Wait(0.5f)
					.Add(() => {
						Container.instance.ActivateEndButtons();
					})
					.Run();
			});

			// The banner image is 1120 by 840 at depth 0, offset (0, 160) from the middle-centre
			// anchor.
			ZennoVik.Utilities.UI.AppLink(Container.instance, ZennoVik.UI.CommonLinks.AppLink.Type.Evdevia, ZennoVik.UI.CommonLinks.AppLink.Mode.Banner, anchor: Anchor.MiddleCenter // ここからはオプション。anchorは配置する基準点。
				, position: new Vector2(0, 160) // positionはアンカーを使用した場合、アンカーからのオフセット。
			, imageSize: new Vector2(1120, 840), depth: 0);
		}
	}
}
