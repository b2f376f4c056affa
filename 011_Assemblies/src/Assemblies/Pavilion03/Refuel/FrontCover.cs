/*
 * The car's front cover image for the refuel screen, picked by car index, so index 1 gives
 * car_front_cover_01. The refuel Container creates it on the background rather than on itself, and
 * Show fades it in over 0.25 s together with that background.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Refuel
{
    public class FrontCover : Image, IAssemblyRawImage
    {
        public FrontCover() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                imageName = $"Pavilion03/Refuel/{"car_front_cover_{0:D2}".Sprintf(Car.instance.index)}";
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            FadeIn(.25f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
