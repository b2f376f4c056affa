/*
 * Completion image, loaded as a raw image by WashArea. In Perform it turns a full -360 degrees
 * every 4 s in a loop until it is removed.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 完成
    /// </summary>
    public class WashFin : Image, IAssemblyRawImage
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
            
            this.RotateToZ(-360f, 4, EaseType.linear, LoopType.loop);
        }
    }
}
