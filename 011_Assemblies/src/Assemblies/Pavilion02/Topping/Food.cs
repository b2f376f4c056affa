/*
 * Holds the plated dish's layers and reveals them as Container's stages advance. Perform creates
 * the turner, the lower sauce, three vegetables, the hamburg, two upper sauces and the extra
 * topping, in that order. Each serve method then shows the matching layer. Which vegetable is
 * prompted depends on Container's current stage, and which one is served depends on the dragged
 * ingredient type.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Topping
{
    public class Food : ZennoVik.Assemblies.Core.Rect
    {
        private FoodVegetable[] vegetables = new FoodVegetable[3];
        private FoodTurner turner;
        private FoodSauceUnder sauceUnder;
        private FoodHamburg hamburg;
        private FoodSauceOver_01 sauceOver_01;
        private FoodSauceOver_02 sauceOver_02;
        private FoodMore more;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Canvasグループ追加
                AddCanvasGroup(false, true, false);

                return true;
            });
            // The second check reports not ready (false) until the CanvasGroup added by the first
            // check exists.
            onPrepareDelegateList.Add(() =>
            {
                // nullチェック
                if (uCanvasGroup == null)
                {
                    return false;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            // ターナー
            turner = Instantiate<FoodTurner>();

            // ソース_下
            sauceUnder = Instantiate<FoodSauceUnder>();

            // 野菜3つ
            Ingredient.Type[] types = FoodVegetable.GetTypes();
            // Gives the i-th vegetable the i-th type from FoodVegetable.GetTypes and ServePosition
            // i. This means GetTypes must return at least three types and ServePosition must have
            // values 0 to 2.
            for (int i = 0; i < vegetables.Length; ++i)
            {
                FoodVegetable vegetable = Instantiate<FoodVegetable>();
                vegetable.type = types[i];
                vegetable.servePosition = (FoodVegetable.ServePosition)i;
                vegetables[i] = vegetable;
            }

            // ハンバーグ
            hamburg = Instantiate<FoodHamburg>();

            // ソース_上
            sauceOver_01 = Instantiate<FoodSauceOver_01>();
            sauceOver_02 = Instantiate<FoodSauceOver_02>();

            // 追加
            more = Instantiate<FoodMore>();
        }

        //▲===========================================================================================================

        public void ServeHamburg()
        {
            // ターナーを見せる
            turner.Show();
            // ハンバーグを見せる
            hamburg.Show();
        }

        /// <summary>
        /// Indexes vegetables by the stage value, which is 0, 1 or 2 when Container calls this
        /// (ServeHamburg, ServeVegetable_01, ServeVegetable_02). Any other stage, such as Unknown
        /// (-1) or ServeVegetable_03 (3), is outside the three-element array.
        /// </summary>
        public void PlayVoiceOfNextVegetable()
        {
            // 野菜の種類を促す
            vegetables[(int)Container.instance.currentProccess].PlayVoice();
        }

        /// <summary>
        /// Serves only the first vegetable whose type equals the dragged type, and shows nothing if
        /// none matches. Container resets the drag type only after this returns.
        /// </summary>
        public void ServeVegetable()
        {
            // 野菜
            foreach (FoodVegetable vegetable in vegetables)
            {
                if (vegetable.type == Container.instance.draggingIngredientType)
                {
                    vegetable.Show();
                    vegetable.Deactivate();
                    break;
                }
            }
        }

        public void DeactivateHamburg()
        {
            hamburg.Deactivate();
        }

        public void ServeMore()
        {
            // 追加を見せる
            more.Show();
        }

        public Vector3 GetLocalPositionFromRootOfMeat()
        {
            return hamburg.gameObject.GetLocalPositionFromRoot();
        }

        /// <summary>
        /// Reveals the two upper sauce layers and then the lower layer, one second apart.
        /// </summary>
        public void ServeSauce()
        {
            sequence
                .InitOrLoad("ServeSauce")
                .AddWithWait(() =>
                {
                    sauceOver_01.Show();
                    return 1;
                })
                .AddWithWait(() =>
                {
                    sauceOver_02.Show();
                    return 1;
                })
                .AddWithWait(() =>
                {
                    sauceUnder.Show();
                    return 1;
                })
                .Run();
        }

        //▲===========================================================================================================

        public void Move()
        {
            // Moves to y 100 over a duration of 1 with ease-out sine. Container.Finish calls this.
            MoveToY(100, 1, EaseType.easeOutSine, LoopType.none);
        }
    }
}
