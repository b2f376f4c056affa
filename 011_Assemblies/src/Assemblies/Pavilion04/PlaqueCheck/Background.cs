/*
 * Scrollable background for the plaque-check scene. GetMoveY computes how far the image extends
 * past the screen, and Move scrolls by a given amount.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.PlaqueCheck {
    public class Background : Image, IAssemblyRawImage {
        public Background() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }

        public float GetMoveY() {
            // For example, an image height of 2000 and a screen height of 1334 give 2000 − 1334 −
            // 150 = 516.
            return rect.sizeDelta.y - Root.instance.screenDimension.y - 150f;
        }

        public void Move(float moveY) {
            // A relative move over 2 seconds, so each call adds to the current y.
            MoveByY(moveY, 2f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
