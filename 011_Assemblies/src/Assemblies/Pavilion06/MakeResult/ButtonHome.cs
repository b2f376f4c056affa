/*
 * Home button on the result screen: a press plays a tap sound and asks Root to confirm going back
 * to the title, unless Root is locked or toggling, and half a second later lets itself and the
 * banner take input again.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.MakeResult {
	/// <summary>
	/// ホームボタン。
	/// </summary>
	public class ButtonHome : Image, IAssemblySprite {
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
		/// ポインターダウンを受け取った時の処理を実行します。
		/// </summary>
		/// <param name="eventData"></param>
		private void OnPointerDown(PointerEventData eventData) {
			// While Root reports backRock or isToggling, the press is ignored and nothing is
			// disabled.
			if(Root.instance.backRock || Root.instance.isToggling) return;
			// Only this button and the banner are locked; the end and replay buttons stay as they
			// are.
			eventReceivable = false;

			Container.instance.DeactivateAdvertise();

			sequence.InitOrLoad("BtnHome")
					.PlaySE("Pavilion06/Common/SE_button_01")
					.Wait(0.3f)
					.WaitForFinishPlaySE()
					.Add(() => {
				// After the confirmation call, the "Delay" sequence waits 0.5 s and turns the
				// banner and this button back on. The banner calls do nothing while the Container
				// has not created the banner yet.
				Root.instance.ConfirmBackToTitle<Assemblies.Pavilion06.MakeResult.Container>();
				sequence.InitOrLoad("Delay")
						.Wait(0.5f)
						.Add(() => {
					Container.instance.ActivateAdvertise();
					eventReceivable = true;
				})
						.Run();
			})
					.Run();
		}
	}
}
