/*
 * The extra topping layer, whose sprite depends on the hamburg type in the model. Cheese, Egg and
 * JapaneseStyle hamburgs each get their own image. Demiglace, Tomato and White get no image, so
 * Show does nothing for them.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion02.Topping
{
    public class FoodMore : Image, IAssemblySprite
    {
        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            // For the three types without an image, imageName is left unset and
            // skipWaitForLoadImage is set instead.
            onPrepareDelegateList.Add(() =>
            {
                // Sprite読み込み
                switch (Models.Pavilion02.Hamburg.instance.type)
                {
                    case Models.Pavilion02.Hamburg.Type.Cheese:
                        imageName = "more_cheese";
                        break;

                    case Models.Pavilion02.Hamburg.Type.Egg:
                        imageName = "more_egg";
                        break;

                    case Models.Pavilion02.Hamburg.Type.JapaneseStyle:
                        imageName = "more_oroshi";
                        break;

                    case Models.Pavilion02.Hamburg.Type.Demiglace:
                    case Models.Pavilion02.Hamburg.Type.Tomato:
                    case Models.Pavilion02.Hamburg.Type.White:
                        skipWaitForLoadImage = true;
                        break;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            // A Penetratable component is attached once the base Perform has finished.
            Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL, null, true);
        }

        //▲===========================================================================================================

        #region animation

        public void Show()
        {
            // An unset name means the hamburg type has no extra image (the MoreNone pairing in
            // FoodHamburg), so nothing fades in.
            if (string.IsNullOrEmpty(imageName))
            {
                return;
            }
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        #endregion
    }
}
