/*
 * A stamp-screen view whose Start does nothing beyond the base UIBehaviour start.
 */
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class Stamp : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
        }
    }
}
