/*
 * Image sprite for the seconds label on the result screen; MakeBurgerResultPanel creates it, and
 * its prepare check always passes with no further behaviour.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerResultCountSec : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        public MakeBurgerResultCountSec()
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
