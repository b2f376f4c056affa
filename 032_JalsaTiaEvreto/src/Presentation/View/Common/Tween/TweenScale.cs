/*
 * Tween that sets localScale to the tweened value or, when IsRelative is set, to the Awake scale
 * plus that value.
 */
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// Tweenで変更できるスケール
    /// </summary>
    public class TweenScale : TweenBase<Vector3>
    {
        public bool IsRelative;

        private Vector3 localScale;

        private void Awake()
        {
            this.localScale = this.transform.localScale;
        }

        protected override void OnUpdate(Vector3 value)
        {
            // Relative mode adds rather than multiplies: a scale of (1,1,1) with value (0.5,0.5,0)
            // becomes (1.5,1.5,1).
            this.transform.localScale = this.IsRelative ? this.localScale + value : value;
        }
    }
}
