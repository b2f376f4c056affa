/*
 * Tween that sets Euler angles on the transform, locally or in world space, either absolutely or
 * as an offset from the angles captured in Awake.
 */
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// Tweenで変更できる回転
    /// </summary>
    public class TweenRotation : TweenBase<Vector3>
    {
        public bool IsLocal;
        public bool IsRelative;

        private Vector3 localEulerAngles;
        private Vector3 eulerAngles;

        private void Awake()
        {
            this.localEulerAngles = this.transform.localEulerAngles;
            this.eulerAngles = this.transform.eulerAngles;
        }

        protected override void OnUpdate(Vector3 value)
        {
            if (this.IsLocal)
            {
                // Angles are added component by component. For example, captured (0,90,0) plus
                // tweened (0,45,0) gives (0,135,0).
                this.transform.localEulerAngles = this.IsRelative ? this.localEulerAngles + value : value;
            }
            else
            {
                this.transform.eulerAngles = this.IsRelative ? this.eulerAngles + value : value;
            }
        }
    }
}
