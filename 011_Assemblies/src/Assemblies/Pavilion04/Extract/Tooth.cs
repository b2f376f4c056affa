/*
 * Animates the tooth in the extraction scene. Prepare records the tooth's starting position.
 * Vibrate shakes the tooth in a loop while the container reports pressing. Extract cancels that
 * shake and slides the tooth away. Show and Move swap in a new tooth sprite and return it to the
 * recorded height.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Extract {
    public class Tooth : Image, IAssemblySprite {
        private const float VIBRATE_AMOUNT = 10f;

        /// <summary>
        /// Captured in Prepare's delegate, so Vibrate and Move only have a meaningful base after
        /// Prepare has run.
        /// </summary>
        private UnityEngine.Vector2 originalPosition;

        public Tooth() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                originalPosition = position;

                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }

        public void Vibrate() {
            sequence.Init("VibrateTooth", true, -1)
                .WaitForResult(() => {
                    // Each pass continues only while the container reports a press; when the press
                    // ends, this returns false.
                    if (!Container.instance.pressing)
                        return false;

                    return true;
                })
                .Add(() => {
                    // The lift grows with progress: progressRate 0.5 gives originalPosition.y +
                    // 0.5 × 10 × 3 = 15 above the start. The shake steps that follow move +10,
                    // −20, +20, −10 twice, which nets to zero, over 0.625 seconds plus a 1 second
                    // pause.
                    MoveToY(originalPosition.y + Container.instance.progressRate * VIBRATE_AMOUNT * 3f, 1f, EaseType.easeInOutSine, LoopType.none);
                }).MoveByXWithWait(this, VIBRATE_AMOUNT, 0.0625f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, -VIBRATE_AMOUNT * 2f, 0.125f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, VIBRATE_AMOUNT * 2f, 0.0625f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, -VIBRATE_AMOUNT, 0.0625f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, VIBRATE_AMOUNT, 0.0625f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, -VIBRATE_AMOUNT * 2f, 0.125f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, VIBRATE_AMOUNT * 2f, 0.0625f, EaseType.linear, LoopType.none)
                .MoveByXWithWait(this, -VIBRATE_AMOUNT, 0.0625f, EaseType.linear, LoopType.none)
                .Wait(1f)
                .Run();
        }

        public void Extract() {
            // Stops the looping shake first, so it cannot keep moving the tooth while the tooth is
            // pulled out.
            if (sequence.Exists("VibrateTooth"))
                sequence.Load("VibrateTooth", false, -1).StopImmediately();

            // The target is half the screen height plus half the tooth height, for example 1334
            // and 200 give 667 + 100 = 767.
            sequence.Init("ExtractTooth", false, -1)
                .PlaySE("Pavilion04/Extract/SE_extracted_tooth", null, false)
                .MoveToYWithWait(this, Root.instance.screenDimension.y / 2f + rect.sizeDelta.y / 2f, 1f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Show() {
            sequence.Init("ShowNewTooth", false, -1)
                .Add(() => {
                    spriteSheetName = "Pavilion04/Extract/Parts06";
                    imageName = "tool_new_tooth";
                    LoadImage();
                }).MoveToYWithWait(this, 350f, 1f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Move() {
            // Returns to the y recorded in Prepare over 2 seconds, then plays the new-tooth sound.
            sequence.Init("MoveNewTooth", false, -1)
                .MoveToYWithWait(this, originalPosition.y, 2f, EaseType.easeInOutSine, LoopType.none)
                .PlaySE("Pavilion04/Extract/SE_new_tooth", null, false)
                .Run();
        }
    }
}
