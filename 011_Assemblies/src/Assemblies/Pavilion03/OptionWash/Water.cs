/*
 * A water overlay for the rinse step. It starts above the screen, and Show fades it to 0.8 alpha,
 * plays its sound, drops it past the bottom edge over five seconds, and then destroys it.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Water : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // The start point is the same as Detergent's. With a height of 400 and a screen
                // height of 1080, y = 1980.
                position = new Vector2(0.0f, rect.sizeDelta.y + Root.instance.screenDimension.y + 500.0f);
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            sequence
                .Init("ShowWater")
                .Add(delegate { alpha = 0.8f; })
                .PlaySE("Pavilion03/OptionWash/SE_water")
                .MoveToYWithWait(this, -Root.instance.screenDimension.y, 5.0f, EaseType.easeInOutSine, LoopType.none)
                .Add(delegate { Destroy(gameObject); })
                .Run();
        }
    }
}
