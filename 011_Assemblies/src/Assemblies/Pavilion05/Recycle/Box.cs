/*
 * A recycling bin for one item type. Its prepare step picks the image, position, depth and
 * collider from that type. Releasing the pointer over the bin compares the dragged item's type
 * with the bin's, reports a correct or wrong drop to the container, and clears the drag.
 */
using ZennoVik.Assemblies.Core;
using ItemType = Models.Pavilion05.Recycle.ItemType;

namespace Assemblies.Pavilion05.Recycle
{
    public class Box : Image, IAssemblySprite
    {
        /// <summary>
        /// Must be set after Instantiate and before the prepare step. Unknown makes OnPrepareBox
        /// return false.
        /// </summary>
        public ItemType type = ItemType.Unknown;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareBox);
        }
        private bool OnPrepareBox()
        {
            if (type == ItemType.Unknown)
                return false;

            switch (type)
            {
                case ItemType.Can:
                    imageName = "recycle_box_pink";
                    position = new UnityEngine.Vector2(840f, 150f);
                    colliderCenter = new UnityEngine.Vector2(-320f, 80f);
                    colliderSize = new UnityEngine.Vector2(450f, 300f);
                    break;
                case ItemType.PET:
                    imageName = "recycle_box_green";
                    position = new UnityEngine.Vector2(840f, -200f);
                    // The depth offsets layer the bins relative to one another: PET +1, Glass +2
                    // and Other -1 (with sortingOrder also one lower).
                    depth += 1f;
                    colliderCenter = new UnityEngine.Vector2(-320f, 80f);
                    colliderSize = new UnityEngine.Vector2(450f, 300f);
                    break;
                case ItemType.Glass:
                    imageName = "recycle_box_blue";
                    position = new UnityEngine.Vector2(840f, -550f);
                    depth += 2f;
                    colliderCenter = new UnityEngine.Vector2(-320f, 80f);
                    colliderSize = new UnityEngine.Vector2(450f, 300f);
                    break;
                case ItemType.Other:
                    imageName = "recycle_box_yellow";
                    // The Other bin sits higher and further left than the three bins stacked at x
                    // = 840. Its collider is narrower and less offset: 350 wide, centred at -180.
                    position = new UnityEngine.Vector2(680f, 450f);
                    depth -= 1f;
                    sortingOrder -= 1;
                    colliderCenter = new UnityEngine.Vector2(-180f, 80f);
                    colliderSize = new UnityEngine.Vector2(350f, 300f);
                    break;
            }

            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerUp, OnPointerUp);
        }
        private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // A press that starts on a bin clears any drag, so a release over the bin after that
            // scores nothing.
            Container.instance.nowDraggingItem = null;
        }
        private void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // A release with nothing being dragged is ignored.
            if (Container.instance.nowDraggingItem == null)
                return;

            // For example, a PET item released on the PET bin counts as correct, and on the Glass
            // bin counts as wrong.
            if (Container.instance.nowDraggingItem.type == type)
                Container.instance.DoCorrect();
            else
                Container.instance.DoNotCorrect();

            Container.instance.nowDraggingItem = null;
        }
    }
}
