/*
 * Draws an ingredient falling into the bowl, with the image named after its ingredient type. A
 * substitute copy is mirrored to the other side of the screen.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;

namespace Assemblies.Pavilion01.Prepare
{
    public class IngredientDropping : Image, IAssemblySprite
    {
        public bool isSubstitute = false;
        public IngredientType ingredientType;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // With no ingredient set, the step returns false and nothing else is configured.
                if (ingredientType == IngredientType.None) return false;

                // Milk is drawn one sorting order lower than the default.
                if (ingredientType == IngredientType.BovineMilk) sortingOrder--;

                imageName = ingredientType.ToString().ToLowerSnakeCase();

                if (isSubstitute)
                {
                    // Mirrors horizontally by negating x. For example, x 120 becomes -120 while y
                    // stays the same.
                    position = new Vector3(position.x * -1, position.y);
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
