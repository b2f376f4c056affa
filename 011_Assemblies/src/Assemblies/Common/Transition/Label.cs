/*
 * Label image that blinks: after the base Perform it runs a sequence that fades this image out
 * over 1.0 and back in over 1.0, both with easeInOutSine.
 */
using System.Collections;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;
using IAssemblySprite = ZennoVik.Assemblies.Core.IAssemblySprite;

namespace Assemblies.Common.Transition
{
    public class Label : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            sequence.InitOrLoad("BlinkLoadingLabel", true, -1)
                .FadeOutWithWait(this, 1.0f, EaseType.easeInOutSine)
                .FadeInWithWait(this, 1.0f, EaseType.easeInOutSine)
                .Run();
        }
    }
}
