/*
 * End button that returns to the title. Its tap has no Root guard. It closes the advertise and all
 * three end buttons at once, plays the sound, and scales to 1.25 and back over 0.5 s before asking
 * the Container to toggle to Title.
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
    public class ButtonEnd : Image, IAssemblySprite {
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
            Container.instance.DeactivateAdvertise();
            // CreateEndButtons must have run first, since DeactivateEndButtons also touches
            // buttonEnd and buttonReplay.
            Container.instance.DeactivateEndButtons();

            sequence
                .InitOrLoad("Tap", false, -1)
                .PlaySE("Pavilion06/Common/SE_button_01")
                .ScaleToWithWait(this, Vector3.one * 1.25f, 0.25f, EaseType.linear, LoopType.none)
                .ScaleToWithWait(this, Vector3.one, 0.25f, EaseType.linear, LoopType.none)
                .Add(delegate () {
                    Container.instance.ToggleTitle();
                })
                .Run()
            ;
        }
    }
}
