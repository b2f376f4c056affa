/*
 * A particle effect with no behaviour beyond the base Particle Prepare and Perform. Its prepare
 * delegate returns true at once, and nothing here destroys it.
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
    public class ParticleFinishStars : Particle
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
        }
    }
}
