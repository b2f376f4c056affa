using UnityEngine;
using UnityEngine.EventSystems;

namespace CAFU.DragDrop.Presentation.View
{
    /// <summary>
    /// Moves its object with the pointer while dragged and enabled.
    /// </summary>
    public class DragMove : MonoBehaviour, IDragHandler
    {
        public void OnDrag(PointerEventData eventData)
        {
            if (enabled)
            {
                transform.position = eventData.position;
            }
        }
    }
}
