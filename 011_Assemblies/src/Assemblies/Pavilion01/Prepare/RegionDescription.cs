/*
 * Ingredient description panel. After the base perform step, it creates one DescriptionIcon for
 * each of four fixed ingredients and keeps them in iconList. Each icon gets its position as its
 * index, its ingredient type, and a status: Sugar is marked Wrong and every other ingredient
 * Right.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion01.Prepare
{
    public class RegionDescription : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        /// <summary>
        /// Filled by Perform in the same order as the types array.
        /// </summary>
        public List<DescriptionIcon> iconList = new List<DescriptionIcon>();
        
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
            yield return StartCoroutine(base.Perform());

            // The order here sets each icon's index: Egg 0, Sugar 1, WheatFlour 2,
            // BovineMilkAndButter 3.
            var types = new Models.Pavilion01.Enumerates.IngredientType[]
            {
                Models.Pavilion01.Enumerates.IngredientType.Egg,
                Models.Pavilion01.Enumerates.IngredientType.Sugar,
                Models.Pavilion01.Enumerates.IngredientType.WheatFlour,
                Models.Pavilion01.Enumerates.IngredientType.BovineMilkAndButter,
            };

            int i = 0;
            foreach (var type in types)
            {
                var icon = Instantiate<DescriptionIcon>();
                icon.index = i++;
                // Only Sugar is Wrong, so of the four icons the one at index 1 is the only Wrong
                // one.
                icon.status = type == Models.Pavilion01.Enumerates.IngredientType.Sugar ? DescriptionIcon.Status.Wrong : DescriptionIcon.Status.Right;
                icon.ingredientType = type;
                iconList.Add(icon);
            }
        }
    }
}
