/*
 * Button that leaves the result screen for the title: a press locks input, plays a tap sound and a
 * short scale pulse, then asks the result Container to switch to the title container.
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
	/// えんプラみにいくボタン。
	/// </summary>
	public class ButtonEnd : Image, IAssemblySprite {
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

		/// <summary>
		/// Turns off the banner and all three end buttons before the animation, and nothing here
		/// turns them back on. The pulse scales 1 to 1.25 over 0.25 s and back to 1 over 0.25 s, so
		/// the switch starts about 0.5 s after the press.
		/// </summary>
		private void OnPointerDown(PointerEventData eventData) {
			Container.instance.DeactivateAdvertise();
			Container.instance.DeactivateEndButtons();

			sequence.InitOrLoad("Tap")
				.PlaySE("Pavilion06/Common/SE_button_01")
				.ScaleToWithWait(this, Vector3.one * 1.25f, 0.25f, EaseType.linear)
				.ScaleToWithWait(this, Vector3.one, 0.25f, EaseType.linear)
				.Add(() => {
					Container.instance.ToggleTitle();
				})
				.Run();
		}

	}
}
