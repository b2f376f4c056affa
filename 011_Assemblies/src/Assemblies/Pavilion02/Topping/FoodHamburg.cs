/*
 * The hamburg image on the plate, which also serves as the drop target for extra toppings and
 * sauces. On pointer-up it compares the dragged ingredient type from Container with the hamburg
 * type in the Pavilion02 Hamburg model. On a match it sets a flag on Container and advances
 * Container's stage. Show slides the hamburg into place and then attaches a Penetratable
 * component, which Deactivate later switches off.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion02.Topping
{
    public class FoodHamburg : Image, IAssemblySprite
    {
        private Penetratable penetratable;

        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            // The pointer-up handler is attached only after the base Perform has finished.
            AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Pairings that advance the stage: MoreCheese with Cheese, MoreEgg with Egg,
            // MoreOroshi with JapaneseStyle, and MoreNone with Demiglace, Tomato or White. For
            // sauces: SauceDemiglace with Demiglace or Egg, SauceTomato with Cheese or Tomato,
            // SauceWhite with White, and SauceOroshi with JapaneseStyle. Any other pairing, a
            // vegetable type or Unknown does nothing. For example, with an Egg hamburg at stage
            // ServeMore, SauceTomato is ignored, while SauceDemiglace sets isDroppingSauce and
            // moves the stage to ServeSauce.
            switch (Container.instance.draggingIngredientType)
            {
                // チーズ
                case Ingredient.Type.MoreCheese:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Cheese)
                    {
                        Container.instance.isPlayedVoiceOfServedIngredient = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // たまご
                case Ingredient.Type.MoreEgg:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Egg)
                    {
                        Container.instance.isPlayedVoiceOfServedIngredient = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // 和風おろし
                case Ingredient.Type.MoreOroshi:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.JapaneseStyle)
                    {
                        Container.instance.isPlayedVoiceOfServedIngredient = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // いちにんまえ
                case Ingredient.Type.MoreNone:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Demiglace ||
                        Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Tomato ||
                        Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.White)
                    {
                        Container.instance.isPlayedVoiceOfServedIngredient = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // デミグラス
                case Ingredient.Type.SauceDemiglace:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Demiglace ||
                        Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Egg)
                    {
                        Container.instance.isDroppingSauce = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // トマト
                case Ingredient.Type.SauceTomato:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Cheese ||
                        Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.Tomato)
                    {
                        Container.instance.isDroppingSauce = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // ホワイト
                case Ingredient.Type.SauceWhite:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.White)
                    {
                        Container.instance.isDroppingSauce = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;

                // おろし
                case Ingredient.Type.SauceOroshi:
                    if (Models.Pavilion02.Hamburg.instance.type == Models.Pavilion02.Hamburg.Type.JapaneseStyle)
                    {
                        Container.instance.isDroppingSauce = true;
                        Container.instance.ShowNextProcess();
                    }
                    break;
            }
        }

        //▲===========================================================================================================

        #region animation

        public void Show()
        {
            // Slides to (0, -150, 0) over 1, straightens to 0 degrees over 0.5, and only then
            // activates.
            sequence
                .InitOrLoad("ShowHamburg")
                .MoveToWithWait(this, new UnityEngine.Vector3(0, -150, 0), 1, EaseType.easeInOutSine, LoopType.none)
                .RotateToZWithWait(this, 0, 0.5f, EaseType.easeInOutSine, LoopType.none)
                .Add(() =>
                {
                    Activate();
                })
                .Run();
        }

        private void Activate()
        {
            // This is the only place penetratable is assigned.
            penetratable = Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.ALL, null, true);
        }

        /// <summary>
        /// Because penetratable is set only in Activate, this must come after Show's sequence has
        /// ended. Container calls it from PrepareMore, which also sets depth to 2 here.
        /// </summary>
        public void Deactivate()
        {
            penetratable.isActive = false;
            depth = 2;
        }

        #endregion
    }
}
