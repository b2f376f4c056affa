/*
 * The home button: a tap plays a click sound and then asks the root to confirm a return to the
 * title screen. Input on the button is switched off for the sound and confirm step. It is switched
 * back on half a second after the confirm request, so repeated taps in that window do not queue
 * more requests.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * HOMEボタン
	 */
    public class ButtonHome : Image, IAssemblySprite {
        public ButtonHome() : base () {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        /*
         * ポインターを押した時の処理
		 */
        private void OnPointerDown (PointerEventData eventData) {
            // Taps are dropped while the root is blocking back navigation or is already switching
            // containers.
            if (Root.instance.backRock || Root.instance.isToggling)
                return;

            eventReceivable = false;

            // The 0.3 s wait and WaitForFinishPlaySE hold the confirm call until the click sound
            // has finished.
            sequence.InitOrLoad("BtnHome").PlaySE("Pavilion06/Common/SE_button_01").Wait(0.3f).WaitForFinishPlaySE().Add(() => {
                Root.instance.ConfirmBackToTitle<Container>();
                sequence.InitOrLoad("Delay").Wait(0.5f).Add(() => {
                    eventReceivable = true;
                }).Run();
            }).Run();
        }
    }
}
