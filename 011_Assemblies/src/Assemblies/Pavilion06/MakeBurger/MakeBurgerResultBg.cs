/*
 * Image sprite for the result background. MakeBurgerResultPanel creates it and sets its imageName
 * to the perfect or good background; its own code only runs the base setup.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerResultBg : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {

        public MakeBurgerResultBg()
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
