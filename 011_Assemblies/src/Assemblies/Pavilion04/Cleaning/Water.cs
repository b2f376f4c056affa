/*
 * A water image. Show plays the mouthwash sound, fades the image in over 0.5 s, and moves it down
 * by one full screen height over 4 s.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Cleaning
{
    public class Water : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
        }

        public void Show()
        {
            // The move is relative, so with a 1920-tall screen the image ends 1920 units below
            // where it started.
            this.sequence.Init("ShowWater", false).PlaySE("Pavilion04/Cleaning/SE_mouth_wash").FadeIn(this, 0.5f, EaseType.easeInOutSine).MoveByYWithWait(this, -Root.instance.screenDimension.y, 4.0f, EaseType.easeInOutSine).Run();
        }
    }
}
