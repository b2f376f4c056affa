/*
 * Side panel of ingredient icons for the current cake type. Initialize builds one sequence that
 * waits half a second and then slides the panel to X 350 with a bouncing ease. For each ingredient
 * mapped to the cake type, it creates an IngredientIcon and adds a further half-second wait before
 * showing it. Show and Hide slide the panel in to 350 or out to -600.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion01.Prepare
{
    public class RegionIcon : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public List<IngredientIcon> iconIngredientList = new List<IngredientIcon>();
        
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
        }

        public void Initialize()
        {
            // The loop below appends to this same sequence, so nothing plays until Run at the end.
            var seq = sequence.Init("Initialize").Wait(0.5f)
                .Add(() =>
                {
                    MoveToX(350f, 0.5f, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none);
                });

            var i = 0;
            // Icons are created at once but revealed one by one in list order; with three
            // ingredients they get indices 0, 1 and 2.
            foreach (var ingredientType in Models.Pavilion01.Prepare.ingredientListMap[Models.Pavilion01.Cake.instance.cakeType])
            {
                var iconIngredient = Instantiate<IngredientIcon>();
                iconIngredient.index = i++;
                iconIngredient.ingredientType = ingredientType;

                seq.Wait(0.5f).Add(() =>
                {
                    // iconIngredient is declared inside the loop body, so each lambda captures and
                    // shows its own icon.
                    iconIngredient.Show();
                });

                iconIngredientList.Add(iconIngredient);
            }

            seq.Run();
        }
        
        public void Show()
        {
            MoveToX(350f, 0.5f, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none);
        }
        
        public void Hide()
        {
            MoveToX(-600f, 0.5f, ZennoVik.Tweens.EaseType.easeInBack, ZennoVik.Tweens.LoopType.none);
        }
    }
}
