/*
 * A single gauge unit placed at Index times 24 vertically on Start, so index 3 sits at 72. Hide
 * triggers its animation, and OnEndHide destroys the object.
 */
using UnityEngine;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Game.Gauge {

    public class Unit : MonoBehaviour, IRectTransformAccessor, IAnimatorAccessor {

        const string ANIMATION_TRIGGER_NAME_HIDE = "Hide";

        const float GAUGE_UNIT_HEIGHT = 24;

        int index;
        public int Index { get { return index; } set { index = value; } }

        void Start() {
            this.RectTransform().anchoredPosition = new Vector2(0f, Index * GAUGE_UNIT_HEIGHT);
        }

        public void Hide() {
            this.Animator().SetTrigger(ANIMATION_TRIGGER_NAME_HIDE);
        }

        public void OnEndHide() {
            Destroy(gameObject);
        }
    }
}
