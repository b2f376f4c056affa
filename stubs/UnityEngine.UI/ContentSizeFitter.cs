// Stand-in for Unity's UnityEngine.UI.ContentSizeFitter.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ContentSizeFitter : UIBehaviour
    {
        /// <summary>
        /// Empty here; Unity's resizes the rect to fit its content.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }
}
