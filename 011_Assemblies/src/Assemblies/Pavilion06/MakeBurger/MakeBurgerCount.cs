/*
 * A single-digit image whose sprite is switched by Change; the count gauge uses one instance for
 * the ones digit and one for the tens digit.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Tweens;
using Library;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerCount : Image, IAssemblySprite
    {




        public MakeBurgerCount() : base()
        {

        }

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

        public void Change(int num)
        {
            // Formats the number into the sprite name, so 7 selects count_s7. There is no range
            // check, and the gauge passes only 0 to 9.
            imageName = "count_s{0}".Sprintf(num);

        }

    }
}
