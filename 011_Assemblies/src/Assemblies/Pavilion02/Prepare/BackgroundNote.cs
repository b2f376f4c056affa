/*
 * Places a sprite image in the preparation screen's background, adding nothing to the base image;
 * its one preparation check always passes.
 */
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Prepare
{
    public class BackgroundNote : Image, IAssemblySprite
    {
        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());
        }
    }
}
