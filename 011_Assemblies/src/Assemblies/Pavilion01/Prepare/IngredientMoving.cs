/*
 * Animates an ingredient travelling from its icon to the bowl and pouring in, using frames _01 to
 * _03 from a sprite sheet chosen by the allergy setting. It first flies up and tilts, then spawns
 * an IngredientDropping into Container. Half a second later it advances the bowl's index and
 * destroys that dropping sprite, then destroys itself after another half second. The main sprite
 * and the substitute travel to opposite sides and tilt opposite ways. Only the main sprite calls
 * Container.RunNextPhase. The substitute advances the bowl index only when the cake type is not
 * Cake16.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class IngredientMoving : Image, IAssemblySprite
    {
        public bool isSubstitute = false;

        public IngredientType ingredientType;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                if (ingredientType == IngredientType.None) return false;

                // Milk is drawn one sorting order lower than the default.
                if (ingredientType == IngredientType.BovineMilk) sortingOrder--;

                // The sheet name ends in "Allergy" or "Normal" depending on
                // Cake.instance.isAllergy.
                spriteSheetName = "Pavilion01/Prepare/Drop/Moving{0}".Sprintf(Cake.instance.isAllergy ? "Allergy" : "Normal");
                imageName = ingredientType.ToString().ToLowerSnakeCase() + "_01";

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The target x for the main sprite is size.x/2 + 20 + 100 = size.x/2 + 120. For the
            // substitute it is size.x/2 - 50 - 820 = size.x/2 - 870. The x and y moves run
            // alongside the waited scale to full size. The waited tilt follows: 30 degrees for the
            // main sprite, -30 for the substitute.
            sequence
                .Init("Moving01", false)
                .MoveToX(this, Container.instance.size.x / 2 + 20 * (isSubstitute ? -2.5f : 1f) + (isSubstitute ? -820 : 100), 0.5f, EaseType.easeOutSine)
                .MoveToY(this, 330f, 0.5f, EaseType.easeInSine)
                .ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.easeOutSine)
                .RotateToZWithWait(this, 30f * (isSubstitute? -1 : 1), 0.5f, EaseType.linear)
                .Add(() =>
                {
                    // Switches to the second frame once the sprite has arrived and tilted.
                    imageName = ingredientType.ToString().ToLowerSnakeCase() + "_02";

                })
                .Wait(0.5f)
                .Add(() =>
                {
                    // The substitute's dropping sprite goes in its own Container field, so it does
                    // not overwrite the main one when both are in flight.
                    if (isSubstitute)
                    {
                        Container.instance.ingredientDroppingSubstitute =
                            Container.instance.Instantiate<IngredientDropping>();
                        Container.instance.ingredientDroppingSubstitute.isSubstitute = true;
                        Container.instance.ingredientDroppingSubstitute.ingredientType = ingredientType;
                    }
                    else
                    {
                        Container.instance.ingredientDropping = Container.instance.Instantiate<IngredientDropping>();
                        Container.instance.ingredientDropping.isSubstitute = false;
                        Container.instance.ingredientDropping.ingredientType = ingredientType;

                    }

                    // Only egg and butter have a third frame.
                    if (ingredientType == IngredientType.Egg || ingredientType == IngredientType.Butter)
                    {
                        imageName = ingredientType.ToString().ToLowerSnakeCase() + "_03";
                    }

                })
                .Wait(0.5f)
                .Add(() =>
                {
                    if (isSubstitute)
                    {
                        // For Cake16 the substitute does not count as a bowl step. For other
                        // cakes, each of the two sprites advances the index once.
                        if (Cake.instance.cakeType != CakeType.Cake16)
                            Container.instance.bowl.bowlPut.index++;

                        Destroy(Container.instance.ingredientDroppingSubstitute.gameObject);
                    }
                    else
                    {
                        // Only the main sprite advances the phase, so a split ingredient moves the
                        // game on once.
                        Container.instance.bowl.bowlPut.index++;

                        Container.instance.RunNextPhase();

                        Destroy(Container.instance.ingredientDropping.gameObject);
                    }
                })
                .Wait(0.5f)
                .Add(() =>
                {
                    // Removes this sprite after the final half-second pause.
                    Destroy(gameObject);
                })
                .Run();
        }
    }
}
