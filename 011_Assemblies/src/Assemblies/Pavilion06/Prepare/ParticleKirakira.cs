/*
 * Particle effect that WashArea creates when washing is complete. Its prepare delegate returns
 * true at once, and Perform only runs the base Particle behaviour, so its look comes from the base
 * class and its assets.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 終了時のパーティクル.
    /// </summary>
    public class ParticleKirakira : Particle
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }
        
        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());
        }

    }
}
