/*
 * Shows a pointer hint that can play several motions: a looping circle, a fade-and-slide upward
 * from below, a half-circle sweep and a vertical loop. Each scripted motion is stored in the
 * sprite's sequence under its own name through InitOrLoad. AbortAllActions switches to an empty
 * "_blank" sequence in place of the current one. Show and Hide only set alpha, and Perform
 * attaches a Penetratable component with all flags.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class Finger : Image, IAssemblySprite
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

            // Added only after base.Perform, so the component is absent until Perform has run.
            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL);
        }

        public void Show()
        {
            alpha = 1f;
        }

        public void Hide()
        {
            alpha = 0f;
        }

        public void MotionCircleBottom()
        {
            // Centers the circle at y -150.
            MotionCircle(-150f);
        }

        public void MotionCircleMiddle()
        {
            MotionCircle(-150f);
        }

        private void MotionCircle(float y)
        {
            // The position is reset before each circle, so the motion always starts from (0, y)
            // whatever the previous motion left.
            position = new Vector2(0, y);
            // The last argument makes the circular motion repeat.
            CircleMove(200f, 60, 2f, true, LoopType.loop);
        }

        public void MotionBelowCenter()
        {
            MotionBelow(0f);
        }

        public void MotionBelowRight()
        {
            MotionBelow(200f);
        }

        private void MotionBelow(float x)
        {
            // Each pass jumps to (x, 350) and fades in over 0.25 s. It then moves to y 50 over one
            // second and fades out over 0.25 s. The loop flag repeats this.
            sequence.InitOrLoad("MotionBelow", true)
                .Add(() =>
                {
                    position = new Vector2(x, 350f);
                })
                .FadeInWithWait(this, 0.25f, EaseType.linear)
                .MoveToYWithWait(this, 50f, 1f, EaseType.easeOutSine)
                .FadeOutWithWait(this, 0.25f, EaseType.linear)
                .Run();
        }

        public void AbortAllActions()
        {
            // Loads an empty sequence under its own name so that it takes the place of whichever
            // motion was playing.
            sequence.InitOrLoad("_blank", false);
        }



        public void MotionHalfCircle()
        {
            // Starts at (800, -120). The horizontal moves run without waiting, alongside the
            // waited vertical moves. The x move to 0 plays with the y move to 220, then the x move
            // to -800 plays with the y move to -100, each lasting 1.5 s. The mixed easings bend
            // the path into an arc.
            sequence.InitOrLoad("MotionHalfCircle", true)
                .Add(() =>
                {
                    position = new Vector3(800f, -120f);
                })
                .MoveToX(this, 0f, 1.5f, EaseType.easeInSine)
                .MoveToYWithWait(this, 220f, 1.5f, EaseType.easeOutSine)
                .MoveToX(this, -800f, 1.5f, EaseType.easeOutSine)
                .MoveToYWithWait(this, -100f, 1.5f, EaseType.easeInSine)

                .Run();
        }

        public void MotionVerticalLoop()
        {
            // Set once immediately and again at the start of each pass, so the finger appears at
            // the top at once and restarts there after every loop.
            position = new Vector3(0, 250f);

            sequence.InitOrLoad("MotionVerticalLoop", true)
                .Add(() =>
                {
                    position = new Vector3(0f, 250f);
                })
                .MoveToYWithWait(this, -450f, 1.5f, EaseType.linear)
                .MoveToYWithWait(this, 250f, 1.5f, EaseType.linear)
                .Run();
        }
    }
}
