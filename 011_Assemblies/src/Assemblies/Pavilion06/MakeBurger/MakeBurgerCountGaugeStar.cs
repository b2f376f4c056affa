/*
 * Star marker on the count gauge, tied to one TIMER_TIME entry for the selected burger. Prepare
 * places it along x by that time limit. CheckTime switches it to the off image once a time passes
 * the limit, and nothing turns it back on.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCountGaugeStar : Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public int index = -1;

        public MakeBurgerCountGaugeStar()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                
                // index が指定されていなければ準備できない
                if (index == -1)
                {
                    return false;
                }

                // index is 1-based: index 1 reads entry 0. x = -7.58 × limit + 360, so a limit of
                // 30 gives x 132.6, and longer limits sit further left.
                position = new Vector2(-7.58f * Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][(index - 1)] + 360, -112);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void CheckTime(int time)
        {
            // The test is strictly greater, so a time equal to the limit keeps the star lit.
            if(time > Models.Pavilion06.MakeBurger.TIMER_TIME[Models.Pavilion06.MakeBurger.instance.selected][(index - 1)])
            {
                imageName = "time_gauge_star_off";
            }
        }

    }
}
