/*
 * Shows a sprite that matches the current shaping progress and fades it in or out over half a
 * second with easeInOutSine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Prepare
{
    public class BackgroundProgress : Image, IAssemblySprite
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

        public void Show()
        {
            // The image is picked on each call from the lowercased name of ProcessShape's progress
            // value, so it follows the progress at that moment.
            imageName = ProcessShape.instance.currentProgress.ToString().ToLower();
            FadeIn(0.5f, EaseType.easeInOutSine);
        }

        public void Hide()
        {
            FadeOut(0.5f, EaseType.easeInOutSine);
        }
    }
}
