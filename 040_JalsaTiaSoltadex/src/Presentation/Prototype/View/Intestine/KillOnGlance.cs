/*
 * Killable object that, when Kill is called, for example by AreaInclusionKiller, adds one point
 * and deactivates its GameObject.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Prototype.View.Intestine
{
    public class KillOnGlance : MonoBehaviour, IView, IKillable
    {
        public void Kill()
        {
            this.GetPresenter<IPointPresenter>().AddPoint(1);
            this.gameObject.SetActive(false);
        }

        GameObject IKillable.gameObject => this.gameObject;
    }
}
