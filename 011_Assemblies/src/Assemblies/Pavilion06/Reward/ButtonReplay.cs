/*
 * Replay button. A tap logs a Google Analytics tap event, closes the advertise and the end
 * buttons, plays the button sound and scales to 1.25 and back over 0.5 s. It then lets the
 * Container pick the screen to replay from.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Reward {
    public class ButtonReplay : Image, IAssemblySprite {
        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData) {
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:06:MakeResult:Replay", 0);

            Container.instance.DeactivateAdvertise();
            Container.instance.DeactivateEndButtons();

            sequence
                .InitOrLoad("Tap", false, -1)
                .PlaySE("Pavilion06/Common/SE_button_01")
                .ScaleToWithWait(this, Vector3.one * 1.25f, 0.25f, EaseType.linear, LoopType.none)
                .ScaleToWithWait(this, Vector3.one, 0.25f, EaseType.linear, LoopType.none)
                .Add(delegate () {
                    // DoReplay goes to SellOrder when the MakeBurger model's selection is Unknown,
                    // and to MakeBurger otherwise.
                    Container.instance.DoReplay();
                })
                .Run()
            ;
        }
    }
}
