/*
 * A view component whose Start only runs the base UIBehaviour Start and adds no behaviour of its
 * own.
 */
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class AreaInclusionKiller : UIBehaviour
        , IView
    {
        protected override void Start()
        {
            base.Start();
        }
    }
}
