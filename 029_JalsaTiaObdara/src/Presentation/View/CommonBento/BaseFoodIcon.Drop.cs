using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.CommonBento
{
    public abstract partial class BaseFoodIcon<TFoodType>
    {
        /// <summary>
        /// True when the icon was released over a food drop area of its scene that takes drops now
        /// (its raycastTarget on). The icon lets raycasts through while dragged, so the area is hit.
        /// </summary>
        private bool CanDropFoodArea(PointerEventData pointerEventData)
        {
            var target = pointerEventData.pointerCurrentRaycast.gameObject;
            return target != null && target.GetComponent<BaseFoodDropArea<TFoodType>>() != null && target.GetComponent<Image>().raycastTarget;
        }
    }
}
