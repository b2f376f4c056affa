/*
 * A target that is removed in two steps. SetKilled plays the "Crush" animation and disables its
 * circle collider, and Kill adds one point and deactivates the object.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class KillOnGlance : MonoBehaviour, IView, IKillable
    {
        [SerializeField]
        private Animator _anim;

        public void SetKilled()
        {
            _anim.SetTrigger("Crush");
            GetComponent<CircleCollider2D>().enabled = false;
        }

        public void Kill()
        {
            this.GetPresenter<IPointPresenter>().AddPoint(1);

            gameObject.SetActive(false);
        }

        GameObject IKillable.gameObject
        {
            get { return gameObject; }
        }
    }
}
