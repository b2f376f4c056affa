/*
 * Covers a centred item and carries an ItemEffect and an ItemFrame as children. ItemParent creates
 * it in ShowItemOverlay and assigns parent right away, because Prepare reports not ready until
 * that reference exists. Clicking the overlay calls the parent's Rewind, which destroys this
 * overlay and returns the item to its slot.
 */
namespace Assemblies.Pavilion06.Reward
{
    using ZennoVik.Assemblies.Core;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class ItemOverlay : Image,
        IAssemblySprite
    {
        // AssemblySprite

        // AssemblyRenderer

        // UnityUI

        // Common

        // Reference
        public ItemParent parent;


        public ItemOverlay() : base()
        { }


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => {
                if (parent == null)
                {
                    return false;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Instantiate<ItemEffect>();
            Instantiate<ItemFrame>();

            // イベントハンドラ追加
            AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => 
            {

            });
            AddEventHandler(EventTriggerType.PointerClick, (PointerEventData eventData) =>
            {
                parent.Rewind();
            });
            AddEventHandler(EventTriggerType.PointerUp, (PointerEventData eventData) =>
            {

            });
        }
    }
}
