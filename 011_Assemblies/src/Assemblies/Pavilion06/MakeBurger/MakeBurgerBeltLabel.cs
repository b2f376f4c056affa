/*
 * A plain image placed on the belt with no behaviour of its own. Its preparation always reports
 * ready, and Perform only runs the base Perform.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Component;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerBeltLabel : Image, IAssemblySprite
    {




        public MakeBurgerBeltLabel() : base()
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
    }
}
