/*
 * Finish badge. After base setup it spawns a ParticleKirakira child effect and spins itself a full
 * turn around Z every 4 seconds, linearly and looping.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeBurgerFin : Image, ZennoVik.Assemblies.Core.IAssemblyRawImage
    {

        public MakeBurgerFin()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Instantiate<ParticleKirakira>();
            RotateToZ(-360, 4, EaseType.linear, LoopType.loop);
        }


    }
}
