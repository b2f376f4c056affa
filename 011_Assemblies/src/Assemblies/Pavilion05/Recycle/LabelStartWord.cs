/*
 * Slides the start word in to x 0 over one second, holds it there for one second, and then slides
 * it out to x 3000. Both moves use an ease-out sine curve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Recycle
{
    public class LabelStartWord : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            sequence.InitOrLoad("Init")
            .MoveToXWithWait(this, 0, 1f, EaseType.easeOutSine)
            .Wait(1)
            .MoveToXWithWait(this, 3000, 1f, EaseType.easeOutSine)
            .Run();
        }
    }
}
