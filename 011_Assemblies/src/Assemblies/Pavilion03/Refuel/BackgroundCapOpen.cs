/*
 * The open-cap image of the car, picked by car index. Show sets alpha straight to 1 with no tween.
 * Hide runs a sequence that fades it out over 0.25 s, waits for the fade to end and then destroys
 * the game object.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Refuel
{
    public class BackgroundCapOpen : Image, IAssemblyRawImage
    {
        public BackgroundCapOpen() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                imageName = $"Pavilion03/Refuel/{"car_cap_open_{0:D2}".Sprintf(Car.instance.index)}";
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            // No fade, so the open image appears in the same step in which the closed image is
            // destroyed.
            alpha = 1.0f;
        }

        public void Hide()
        {
            sequence.Init("HideBackgroundCapOpen").
                FadeOutWithWait(this, .25f, EaseType.easeInOutSine, LoopType.none).
                Add(() =>
                {
                    GameObject.Destroy(gameObject);
                }).
                Run();
        }
    }
}
