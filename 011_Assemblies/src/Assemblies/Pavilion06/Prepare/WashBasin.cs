/*
 * Wash basin image in the hand-washing scene. It has no conditions and no animation beyond the
 * base Image behaviour.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 洗面台
    /// </summary>
    public class WashBasin : Image, IAssemblySprite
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
