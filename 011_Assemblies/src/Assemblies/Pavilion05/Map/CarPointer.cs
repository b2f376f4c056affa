/*
 * A pulsing finger marker: Perform records the marker's starting scale, then runs one tween
 * sequence. The sequence shrinks the marker to 80% of that scale while fading to alpha 0.4, then
 * restores the scale while fading to 0.8, with each step taking 0.75 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Coroutines;
using ZennoVik.Tweens;
namespace Assemblies.Pavilion05.Map
{
    /// <summary>
    /// 車の指マーク
    /// </summary>
    public class CarPointer : Image, IAssemblySprite
    {

        #region Variables
        private Vector3 defaultScale;
        #endregion

        #region Methods
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add (() => 
            {
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine (base.Perform ());
            // The recorded scale is the size the sequence shrinks from and returns to, so dividing
            // by 1.25 gives 0.8 times the original.
            defaultScale = scale;
            this.sequence.InitOrLoad("Init", true)
                .ScaleTo(this, defaultScale / 1.25f, 0.75f, EaseType.linear, LoopType.none)
                .AlphaToWithWait(this, 0.4f, 0.75f, EaseType.linear, LoopType.none)
                .ScaleTo(this, defaultScale, 0.75f, EaseType.linear, LoopType.none)
                .AlphaToWithWait(this, 0.8f, 0.75f, EaseType.linear, LoopType.none)
                .Run();
        }
        #endregion
    }
}
