// Stand-in for the Anima2D asset's SpriteMeshInstance: a renderer keeping its sorting layer and order.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : MonoBehaviour
    {
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }
    }
}
