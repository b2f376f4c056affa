/*
 * Sized to its RewardPresentBox, holds one Item, and moves that item to a centre position and
 * back. Perform creates the Item, and when isShowBackground is set it also adds a spinning
 * background and a particle effect. MoveToCenter raises the sorting order, moves to centerPosition
 * and adds an ItemOverlay. Rewind undoes each of those steps, so it must follow a MoveToCenter.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;
    using UnityEngine;
    using Rect = ZennoVik.Assemblies.Core.Rect;

    public class ItemParent : Rect
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        public RewardPresentBox parent;

        // Variables
        public bool isShowBackground;

        // Reference Own
        ItemOverlay overlay;
        Item item;
        /// <summary>
        /// The creator assigns this value; MoveToCenter jumps the item to this position.
        /// </summary>
        public Vector2 centerPosition;
        ItemGetBackground back;
        ParticleItemGet particleItemGet;


        public ItemParent() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                if (parent == null)
                {
                    return false;
                }

                size = parent.size;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            
            item = Instantiate<Item>();
            // The index counts from 1 across pages of four boxes: page 1, slot 2 gives 2 + 4 + 1 =
            // 7.
            item.index = parent.itemIndex + parent.pageIndex * 4 + 1;
            item.parent = this;

            if (isShowBackground)
            {
                item.doAction = true;
                back = Instantiate<ItemGetBackground>();
                particleItemGet = Instantiate<ParticleItemGet>();
            }
        }

        public void ShowItemOverlay()
        {
            overlay = Instantiate<ItemOverlay>();
            overlay.parent = this;
        }

        public void HideBackground()
        {
            // Both fields are only set when isShowBackground was true, so this call needs that
            // flag.
            Destroy(back.gameObject);
            Destroy(particleItemGet.gameObject);
        }


        public void MoveToCenter()
        {
            sortingOrder = 10;
            parent.SortingOrderToFront();
            position = centerPosition;
            ShowItemOverlay();
        }

        public void Rewind()
        {
            item.Rewind();
            sortingOrder = 0;
            parent.SortingOrderToDefault();
            // The overlay exists only after MoveToCenter, so Rewind destroys the overlay that
            // MoveToCenter added.
            Destroy(overlay.gameObject);
            position = Vector2.zero;
        }

        public void Hide()
        {
            item.alpha = 0;
        }

        public void Show()
        {
            item.alpha = 1;
        }
    }
}
