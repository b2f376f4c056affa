using UnityEngine;

namespace CAFU.DragDrop.Domain.Model
{
    /// <summary>
    /// The drop model an object carries: its id and collider as the scene sets them.
    /// </summary>
    public class DropModel : MonoBehaviour, IDropModel
    {
        [SerializeField] private int id;

        [SerializeField] private Collider2D collider2D;

        public int Id => id;

        public Collider2D Collider2D => collider2D;
    }
}
