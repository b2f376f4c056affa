/*
 * Raw-image background with no setup of its own: its prepare delegate only returns true, and
 * Perform only runs the base coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Processing
{
    public class Background : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage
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
