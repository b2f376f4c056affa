/*
 * The side view of the car for the refuel screen, with the image file picked by the car index, so
 * index 2 gives car_side_02. Show fades it in over 0.25 s; the refuel Container does this once the
 * fuel cap is open, together with the front cover made on it.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;
using ZennoVik;

namespace Assemblies.Pavilion03.Refuel
{
    public class Background : Image, IAssemblyRawImage
    {
        public Background() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                imageName = $"Pavilion03/Refuel/{"car_side_{0:D2}".Sprintf(Car.instance.index)}";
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
