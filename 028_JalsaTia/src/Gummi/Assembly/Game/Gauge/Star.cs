/*
 * A gauge star that plays its Hide animation on request and destroys its own GameObject when
 * OnEndHide is called.
 */
using UnityEngine;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Game.Gauge {

    public class Star : MonoBehaviour, IRectTransformAccessor, IAnimatorAccessor {

        const string ANIMATION_TRIGGER_NAME_HIDE = "Hide";

        public void Hide() {
            this.Animator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDE);
        }

        public void OnEndHide() {
            Destroy(gameObject);
        }
    }
}
