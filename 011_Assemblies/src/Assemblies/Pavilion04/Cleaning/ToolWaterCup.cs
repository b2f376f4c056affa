/*
 * A water cup image. Show fades it in over 0.5 s. Tilt rotates it to 45 degrees over 1 s and then
 * fades it out over 1 s, reusing the named sequence if it already exists.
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
    public class ToolWaterCup : Image, IAssemblySprite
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
            this.FadeIn(0.5f, EaseType.easeInOutSine);
        }
        public void Tilt()
        {
            this.sequence.InitOrLoad("TiltWaterCup", false).RotateToZWithWait(this, 45.0f, 1.0f, EaseType.linear).FadeOutWithWait(this, 1.0f, EaseType.easeInOutSine).Run();
        }
    }
}
