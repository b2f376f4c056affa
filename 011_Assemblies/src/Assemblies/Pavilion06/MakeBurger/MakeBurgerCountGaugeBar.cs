/*
 * Image sprite for the count gauge bar with no logic of its own: its prepare check always passes
 * and Perform only runs the base Perform. MakeBurgerCountGaugeMask creates it when the mask
 * performs.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountGaugeBar : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public MakeBurgerCountGaugeBar()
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
        }
    }
}
