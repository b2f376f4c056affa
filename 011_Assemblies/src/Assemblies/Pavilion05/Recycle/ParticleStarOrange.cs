/*
 * A particle that starts a "Rotate" sequence once performed. The sequence turns it to 360 degrees
 * around the x axis over 3 seconds and then waits those same 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;

namespace Assemblies.Pavilion05.Recycle
{
    public class ParticleStarOrange : Particle
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            sequence.InitOrLoad("Rotate", true).Add(delegate {

                RotateToX(360, 3, EaseType.linear);

            }).Wait(3).Run();
        }
    }
}
