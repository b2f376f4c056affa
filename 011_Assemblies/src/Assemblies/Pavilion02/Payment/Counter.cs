/*
 * Places the counter image on the payment screen; it adds no behaviour of its own, and its single
 * preparation check always reports ready.
 */
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Payment
{
    public class Counter : Image, IAssemblyRawImage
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
