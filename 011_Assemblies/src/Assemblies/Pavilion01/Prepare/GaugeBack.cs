/*
 * Draws the back image of the gauge. Its prepare step adds no settings and always returns true,
 * and Perform adds nothing to the base behavior.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class GaugeBack : Image, IAssemblySprite
    {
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
            yield return StartCoroutine(base.Perform());
        }
    }
}
