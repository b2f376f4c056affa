using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;

using Models.Pavilion02;

namespace Assemblies.Pavilion02.Prepare
{
    /// <summary>
    /// Holds one bowl food layer per Food.Type index and counts mix taps.
    /// </summary>
    public class ProcessDropAndMixBowlFoodPanel : Rect
    {
        /// <summary>
        /// Three mix taps advance one mix stage: counts 3, 6 and 9 each call NextProcess.
        /// </summary>
        private const int MIX_AMOUNT = 3;

        private Vector2 originalPosition;
        /// <summary>
        /// Seven slots, indexed by the Food.Type value; currentFoodType must stay below 7.
        /// </summary>
        private ProcessDropAndMixBowlFood[] bowlFoods = new ProcessDropAndMixBowlFood[7];
        private int mixCount;

        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    // The start position is stored so that each shake can snap back to it.
                    originalPosition = position;
                    return true;
                });
        }

        public override IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());

            for (int i=0;i<7;++i)
            {
                var bowlFood = Instantiate<ProcessDropAndMixBowlFood>();
                // Slot i gets type i, so slot 0 has the enum's value 0.
                bowlFood.type = (Food.Type)i;
                bowlFoods[i] = bowlFood;
            }
        }

        public void ShowBowlFood()
        {
            alpha = 1f;
            bowlFoods[(int)ProcessDropAndMix.instance.currentFoodType].Show();
        }

        public void MixBowlFood()
        {
            // Taps made while a shake is running are dropped, so they are not counted.
            if (sequence.Exists("MixBowlFood"))
            {
                return;
            }

            sequence.InitOrLoad("MixBowlFood")
                .AddWithWait(() =>
                    {
                        ResourceLoader.instance.PlaySE("Pavilion02/Prepare/SE_15_mix");
                        CircleMove(15f, 0.25f, true);

                        return 0.5f;
                    })
                .Add(() =>
                    {
                        // The position is reset after the circle move so that rounding drift
                        // cannot build up.
                        position = originalPosition;

                        ++mixCount;
                        if ( (mixCount % MIX_AMOUNT) == 0 )
                        {
                            ProcessDropAndMix.instance.NextProcess();
                        }
                    })
                .Run();
        }

        public void ShowMixBowlFood()
        {
            // Only the current mix stage is visible and every other layer is hidden, including the
            // dropped ingredients.
            for(int i=0;i<7;++i)
            {
                if (i == (int)ProcessDropAndMix.instance.currentFoodType)
                {
                    bowlFoods[i].Show();
                }
                else
                {
                    bowlFoods[i].Hide();
                }
            }
        }
    }
}
