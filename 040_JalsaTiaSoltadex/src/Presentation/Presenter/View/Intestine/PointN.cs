/*
 * Reorders this object among its siblings: index 7 places it after the first seven siblings, and
 * index 0 places it first.
 */
using CAFU.Core.Presentation.View;

using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class PointN : MonoBehaviour, IView
    {
        public void SendToForward()
        {
            transform.SetSiblingIndex(7);
        }

        public void SendToBack()
        {
            transform.SetSiblingIndex(0);
        }
    }
}
