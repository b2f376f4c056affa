/*
 * Target sign image that pulses once per Show. The "ShowTargetSign" sequence first resets the sign
 * to 0.8 scale and full opacity. It then scales the sign toward 1.2 and fades it out, each over
 * one second, and waits 1.5 seconds. Hide stops that sequence and clears alpha. ThermalPowerSlider
 * creates the sign and drives it from its drag events.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion02.Grill
{
    public class SignTarget : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public SignTarget()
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

        public void Show()
        {
            sequence.InitOrLoad("ShowTargetSign")
                .Add(() =>
                {
                    // The reset runs inside the sequence, so a reused sequence starts again from
                    // the small, opaque state that the previous run faded away.
                    scale = new Vector3(0.8f, 0.8f, 1.0f);
                    alpha = 1.0f;
                })
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .FadeOut(this, 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Wait(1.5f)
                .Run();
        }

        public void Hide()
        {
            if (sequence.Exists("ShowTargetSign") == true)
            {
                sequence.Load("ShowTargetSign", false).StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
