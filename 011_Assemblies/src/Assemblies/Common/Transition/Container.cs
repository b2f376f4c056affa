/*
 * Loading transition screen built on ZennoVik.UI.Loading.Container. After the base Perform,
 * Perform creates the Background, Animation and Label from this namespace. Show waits 0.25 and may
 * then spawn a shooting-star particle, as set by
 * Models.Common.Transition.instance.useShootingStar. Hide destroys that particle if one exists.
 */
using System;
using System.Collections;
using Models.Common;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using UnityEngine;

namespace Assemblies.Common.Transition
{
    public class Container : ZennoVik.UI.Loading.Container
    {
        /// <summary>
        /// Stays null until Show spawns a star; the null check in Show stops a second Show from
        /// adding another while one exists.
        /// </summary>
        private ParticleShootingStar particleStar;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Instantiate<Background>();
            Instantiate<Animation>();
            Instantiate<Label>();
        }

        public override void Show()
        {
            base.Show();

            sequence.InitOrLoad("ShowStar", false, -1)
               .Wait(0.25f)
               .Add(delegate
               {
                   if (particleStar == null)
                   {
                       switch (Models.Common.Transition.instance.useShootingStar)
                       {
                           case Models.Common.Transition.UseShootingStar.Always:
                               particleStar = Instantiate<ParticleShootingStar>();
                               break;
                           case Models.Common.Transition.UseShootingStar.None:
                               break;
                           case Models.Common.Transition.UseShootingStar.Random25:
                               // Random.Range with int bounds excludes the upper bound and gives 0
                               // to 3; only 0 passes, one chance in four.
                               if (UnityEngine.Random.Range(0, 4) == 0)
                               {
                                   particleStar = Instantiate<ParticleShootingStar>();
                               }
                               break;
                           case Models.Common.Transition.UseShootingStar.Random50:
                               // Two of the four values, 0 and 1, pass, one chance in two.
                               if (UnityEngine.Random.Range(0, 4) <= 1)
                               {
                                   particleStar = Instantiate<ParticleShootingStar>();
                               }
                               break;
                           case Models.Common.Transition.UseShootingStar.Random75:
                               // Three of the four values, 0, 1 and 2, pass, three chances in
                               // four.
                               if (UnityEngine.Random.Range(0, 4) <= 2)
                               {
                                   particleStar = Instantiate<ParticleShootingStar>();
                               }
                               break;
                       };
                   }
               })
               .Run();
        }

        public override void Hide()
        {
            if (particleStar != null)
            {
                // The field is not cleared. Unity's overloaded null check treats a destroyed
                // object as null, so a later Show can spawn a new star.
                Destroy(particleStar.gameObject);
            }
        }
    }
}
