/*
 * Animates a belt image: after adding its label child it waits 8 seconds, slides to y 0 over 1
 * second with ease-out-sine, then after another second pulses to 1.05 scale and back in 0.1
 * seconds each.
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
    public class MakeBurgerBelt : Image, IAssemblySprite
    {




        public MakeBurgerBelt() : base()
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

            this.Instantiate<MakeBurgerBeltLabel>();

            sequence.InitOrLoad("Init").Wait(8).MoveToYWithWait(this, 0, 1, EaseType.easeOutSine).Wait(1).ScaleToWithWait(this, Vector3.one * 1.05f, 0.1f).ScaleToWithWait(this, Vector3.one, 0.1f).Run();
        }
    }
}
