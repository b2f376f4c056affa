/*
 * Right arrow on the reward screen. Each tap asks the Container to shift right, and the Container
 * passes that to RewardParent. Like the left arrow, its visibility is set through alpha and its
 * tap handler has no guard.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Reward {
    public class ButtonRight : Image, IAssemblySprite {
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
            Container.instance.MoveRight();
        }
    }
}
