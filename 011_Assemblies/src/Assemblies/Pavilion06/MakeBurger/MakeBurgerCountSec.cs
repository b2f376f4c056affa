/*
 * Image sprite for the seconds label of the count display; its prepare check always passes and
 * Perform only runs the base Perform.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountSec : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        public MakeBurgerCountSec()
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
