/*
 * Draws the base layer under the bowl foods; Show makes it fully visible at once by setting alpha,
 * and the bowl calls it on every food drop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

using Models.Pavilion02;

namespace Assemblies.Pavilion02.Prepare
{
    public class ProcessDropAndMixBowlFoodBase : Image, IAssemblySprite
    {
        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    return true;
                });
        }

        public override IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());
        }

        public void Show()
        {
            alpha = 1f;
        }
    }
}
