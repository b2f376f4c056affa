/*
 * Shows one prize image inside an ItemParent, named from its index. On creation it either plays an
 * entry animation or rests at 85% scale. Pressing it while no get animation is playing asks the
 * parent to move to the centre and grows the item to full size. The parent's Rewind calls Rewind
 * here to shrink it back.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik;
    using ZennoVik.Assemblies.Core;
    using ZennoVik.Libraries;
    using ZennoVik.Tweens;
    using ZennoVik.Utilities;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using Image = ZennoVik.Assemblies.Core.Image;

    public class Item : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        public ItemParent parent;

        // Variables
        public bool doAction = false;
        /// <summary>
        /// The creator must assign this before Prepare's check runs. While it stays at -1, the item
        /// never becomes ready.
        /// </summary>
        public int index = -1;


        public Item() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                // Readiness fails until both parent and index are assigned, so ItemParent sets
                // them straight after Instantiate.
                if (parent == null || index == -1)
                {
                    return false;
                }

                // Index 7 loads "prize_07" and index 12 loads "prize_12".
                imageName = "prize_{0:D2}".Sprintf(index);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

            // アクションするなら
            if (doAction)
            {
                // When animating, a present-box lid and body with the same index are spawned under
                // the parent. The item then shrinks toward 85% and moves 300 up and 300 back down
                // on Y, each move taking 0.5.
                parent.Instantiate<RewardPresentBoxLid>().index = index;
                parent.Instantiate<RewardPresentBoxBody>().index = index;

                sequence.InitOrLoad("Action", false).
                    ScaleTo(this, Vector3.one * 0.85f, 1).
                    MoveByYWithWait(this, 300, 0.5f, EaseType.easeInSine).
                    MoveByYWithWait(this, -300, 0.5f, EaseType.easeOutSine).
                    Run();
            }
            else
            {
                scale = Vector3.one * 0.85f;
            }
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Presses are ignored while the reward model reports that the get animation is
            // playing.
            if (Models.Pavilion06.Reward.instance.isPlayGetAnimation == false)
            {
                ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_button_01");
                parent.MoveToCenter();
                scale = Vector3.one;
            }
        }

        public void Rewind()
        {
            scale = Vector3.one * 0.85f;
        }
    }
}
