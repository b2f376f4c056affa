/*
 * Water image for the mouth-wash moment of the extraction scene. Apart from the base lifecycle,
 * its only behaviour is Show, which plays a sound, fades the image in and slides it.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Extract {
    public class Water : Image, IAssemblyRawImage {
        public Water() {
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

        /// <summary>
        /// Fades in over 0.5 seconds, then moves by minus its own height over 4 seconds; an image
        /// 300 high ends 300 lower.
        /// </summary>
        public void Show() {
            sequence.Init("ShowWater", false, -1)
                .PlaySE("Pavilion04/Extract/SE_mouth_wash", null, false)
                .FadeIn(this, .5f, EaseType.easeInOutSine, LoopType.none)
                .MoveByYWithWait(this, -rect.sizeDelta.y, 4f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }
    }
}
