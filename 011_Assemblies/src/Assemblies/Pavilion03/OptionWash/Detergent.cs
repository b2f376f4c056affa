/*
 * A detergent overlay that starts out of sight above the screen. Show slides it down to the centre
 * over five seconds, at 0.8 alpha and with its sound, and Hide fades it out over one second and
 * then destroys it.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Detergent : Image, IAssemblyRawImage
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // Sits above the screen top by its own height plus 500. For example, with a height
                // of 400 and a screen height of 1080, y = 1980.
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
                .Init("ShowDetergent")
                .Add(delegate { alpha = 0.8f; })
                .PlaySE("Pavilion03/OptionWash/SE_detergent")
                .MoveToYWithWait(this, 0.0f, 5.0f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Hide()
        {
            sequence
                .Init("HideDetergent")
                .FadeOutWithWait(this, 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Add(delegate { Destroy(gameObject); })
                .Run();
        }
    }
}
