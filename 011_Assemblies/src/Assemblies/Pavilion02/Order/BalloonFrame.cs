/*
 * Frame sprite of the order balloon, created by Balloon.Perform. It adds nothing to the base
 * image, and its one prepare step finishes at once.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using UnityEngine;

namespace Assemblies.Pavilion02.Order
{
    public class BalloonFrame : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public BalloonFrame()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => true);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
