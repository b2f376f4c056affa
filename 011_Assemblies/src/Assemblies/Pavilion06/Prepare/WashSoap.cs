/*
 * Soap sprite that the player taps to start soaping. Perform shows a finger guide and listens for
 * pointer down. A tap turns off input, removes the guide, lets the WashArea parent run its soap
 * step and plays the soap sound.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare {
    public class WashSoap : Image, IAssemblySprite {
        //===============================================
        // Field
        //===============================================
        public WashArea parent;

        /// <summary>
        /// Created in Perform and destroyed on tap, so OnPointerDown depends on Perform having run.
        /// </summary>
        private WashFinger finger;

        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                if (parent == null) {
                    return false;
                }
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // No type is assigned here, unlike the guides the hands create.
            finger = Instantiate<WashFinger>();
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData) {
            // Input is switched off before the guide is removed and the parent's soap step starts.
            eventReceivable = false;
            Destroy(finger.gameObject);

            parent.ProcessSoap();
            ResourceLoader.instance.PlaySE("Pavilion06/Prepare/SE_soap");
        }
    }
}
