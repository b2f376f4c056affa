/*
 * Draws the dough inside the pan, tinted with the cake's dough color and resting at y -75. When
 * the cake's heightFilled is negative, it rests 50 lower. Spread makes it visible and scales it to
 * full size over one second. Fill swaps to a shape-specific image and raises it by heightFilled
 * over two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class Dough : Image, IAssemblySprite
    {
        private const float initialPositionY = -75f;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // For example, heightFilled of -10 puts the dough at -75 - 50 = -125, while any
                // value of zero or more keeps it at -75.
                position = new Vector3(
                    0f,
                    initialPositionY + (Cake.instance.heightFilled < 0f ? -50 : 0),
                    0f
                );

                color = Cake.instance.dough.color;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Spread()
        {
            alpha = 1f;

            sequence.Init("Spread", false)
                .Add(() =>
                {
                    ScaleTo(new Vector2(1f, 1f), 1f, EaseType.linear, LoopType.none);
                })
                .Run();
        }

        public void Fill()
        {
            // The placeholder is filled with the cake's shape name in lower case.
            imageName = "dough_02_{0}".Sprintf(Cake.instance.shape.ToString().ToLower());

            sequence.Init("Fill", false)
                .Add(() =>
                {
                    // The target is measured from the fixed base y, not the current position, so
                    // repeated Fill calls aim at the same height.
                    MoveToY(initialPositionY + Cake.instance.heightFilled, 2f, EaseType.easeOutSine);
                })
                .Run();
        }
    }
}
