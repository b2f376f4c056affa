/*
 * Left arrow on the reward screen. Each tap asks the Container to shift left, and the Container
 * passes that to RewardParent. The Container shows and hides this button through alpha, and the
 * tap handler has no guard of its own.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Reward {
    public class ButtonLeft : Image, IAssemblySprite {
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
            Container.instance.MoveLeft();
        }
    }
}
