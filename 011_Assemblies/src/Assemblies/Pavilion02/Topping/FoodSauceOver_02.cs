/*
 * The second upper sauce layer. Its sprite name comes from the model's sauce type, and
 * Food.ServeSauce fades it in one second after the first.
 */
using ZennoVik;
using ZennoVik.Behaviours;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion02.Topping
{
    public class FoodSauceOver_02 : Image, IAssemblySprite
    {
        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Sprite読み込み
                imageName = $"sauce_{Models.Pavilion02.Hamburg.instance.sauceTypeLowerString}_02";

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            // A Penetratable component is attached after the base setup, as on the first upper
            // layer.
            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL, null, true);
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
