/*
 * Tween that moves the transform in local or world space, either to the tweened position itself or
 * to an offset from the position captured in Awake.
 */
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// Tweenで変更できる３次元ベクトルの座標
    /// </summary>
    public class TweenPosition : TweenBase<Vector3>
    {
        public bool IsLocal;
        public bool IsRelative;

        private Vector3 localPosition;
        private Vector3 position;

        private void Awake()
        {
            this.localPosition = this.transform.localPosition;
            this.position = this.transform.position;
        }

        protected override void OnUpdate(Vector3 value)
        {
            if (this.IsLocal)
            {
                // Relative offsets are added to the Awake position, not the current one. For
                // example, tweening (0,0,0)→(0,1,0) from an origin of (2,0,0) moves the object
                // from (2,0,0) to (2,1,0).
                this.transform.localPosition = this.IsRelative ? this.localPosition + value : value;
            }
            else
            {
                this.transform.position = this.IsRelative ? this.position + value : value;
            }
        }
    }
}
