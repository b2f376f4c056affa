/*
 * Drives a shrinking count gauge. Perform records the width the mask has after base setup and
 * spawns a MakeBurgerCountGaugeBar. ProgressStart then tweens the width down from that recorded
 * value, and Stop halts that tween. ProgressStart must run after Perform has finished, because
 * defaultSizeX stays 0 until then.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Tweens.Value;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountGaugeMask : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Full width, captured once in Perform; every progress width is a fraction of it.
        /// </summary>
        private float defaultSizeX;

        public MakeBurgerCountGaugeMask()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            defaultSizeX = size.x;

            Instantiate<MakeBurgerCountGaugeBar>();
        }


        public void ProgressStart()
        {
            sequence.InitOrLoad("ProgressStart").
              TweenWithWait(this, 99, (value) => {
                  // Width is defaultSizeX × (1 - value), so at value 0.25 a 400 wide mask is 300
                  // wide; the height is kept.
                  size = new Vector2(defaultSizeX * (1f - value), size.y);
              }, false, EaseType.linear).
              Run();
        }

        public void Stop()
        {
            // Calling Stop before any ProgressStart does nothing.
            if(sequence.Exists("ProgressStart"))
            {
                sequence.Load("ProgressStart").StopImmediately();
            }
        }

    }
}
