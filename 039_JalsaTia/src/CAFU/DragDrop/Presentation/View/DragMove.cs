using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.DragDrop.Domain.Model;
using CAFU.DragDrop.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CAFU.DragDrop.Presentation.View
{
    /// <summary>
    /// Moves its object with the pointer while dragged and enabled; a drag that ends with its
    /// collider over a drop's fixes its model on that drop through the scene's drag-drop presenter.
    /// </summary>
    [RequireComponent(typeof(DragModel))]
    public class DragMove : MonoBehaviour, IDragHandler, IEndDragHandler, IView
    {
        public void OnDrag(PointerEventData eventData)
        {
            if (enabled)
            {
                transform.position = eventData.position;
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!enabled)
            {
                return;
            }
            var drag = GetComponent<DragModel>();
            var drop = FindObjectsOfType<DropModel>().FirstOrDefault(it => it.Collider2D.bounds.Intersects(drag.Collider2D.bounds));
            if (drop != null)
            {
                this.GetPresenter<IDragDropPresenter>().DragDropUseCase.Fix(drag, drop);
            }
        }
    }
}
