/*
 * The lower sauce layer. Food.Perform creates it before the vegetables and hamburg, and
 * Food.ServeSauce fades it in last, one second after the second upper layer. Unlike the two upper
 * layers, it gets no Penetratable component.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion02.Topping
{
    public class FoodSauceUnder : Image, IAssemblySprite
    {
        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Sprite読み込み
                imageName = $"sauce_{Models.Pavilion02.Hamburg.instance.sauceTypeLowerString}_03";

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }

        //▲===========================================================================================================

        #region animation

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        #endregion
    }
}
