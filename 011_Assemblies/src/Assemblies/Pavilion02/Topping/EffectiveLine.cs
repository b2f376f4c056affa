/*
 * An image that Container.Finish reveals. Show fades it in and then spins it once about Z by -360
 * degrees over a duration of 10, with linear easing and no loop.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion02.Topping
{
    public class EffectiveLine : Image, IAssemblyRawImage
    {
        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }

        //▲===========================================================================================================

        #region animation

        public void Show()
        {
            // Because FadeInWithWait holds the sequence for the 0.5 fade, the rotation starts only
            // once the line is fully shown.
            sequence
                .InitOrLoad("ShowEffectiveLine")
                .FadeInWithWait(this, 0.5f)
                .Add(() =>
                {
                    Rotate();
                })
                .Run();
        }

        private void Rotate()
        {
            // A single turn with LoopType.none, so the line stops after one full rotation.
            sequence
                .InitOrLoad("RotateEffectiveLine", true)
                .RotateByZWithWait(this, -360, 10, EaseType.linear, LoopType.none)
                .Run();
        }

        #endregion
    }
}
