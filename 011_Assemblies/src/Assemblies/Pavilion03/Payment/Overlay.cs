/*
 * A sprite overlay that stays as prepared until Show, which tweens its alpha to 0.5 over half a
 * second with a sine ease; the payment Container calls Show together with the finish and retry
 * buttons.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.Payment
{
    public class Overlay : Image, IAssemblySprite
    {
        public Overlay() : base()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            AlphaTo(.5f, .5f, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
