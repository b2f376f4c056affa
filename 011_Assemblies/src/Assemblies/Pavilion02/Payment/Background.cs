/*
 * Raw-image background for the payment scene. It adds no behaviour of its own, and its single
 * prepare step returns true at once, so it never delays preparation.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.RawImages;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Payment
{
    public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        public Background()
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
