// Stand-in for Unity's UnityEngine.UI.RectMask2D.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class RectMask2D : UIBehaviour
    {
        public Vector4 padding { get; set; }
        public RectTransform rectTransform => transform as RectTransform;
    }
}
