using UnityEngine;

namespace CAFU.DragDrop.Domain.Model
{
    /// <summary>
    /// The drag model an object carries: its id and collider as the scene sets them.
    /// </summary>
    public class DragModel : MonoBehaviour, IDragModel
    {
        [SerializeField] private int id;

        [SerializeField] private Collider2D collider2D;

        public int Id => id;

        public Collider2D Collider2D => collider2D;
    }
}
