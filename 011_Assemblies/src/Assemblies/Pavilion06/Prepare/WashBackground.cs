/*
 * Background image for the hand-washing scene. Its prepare delegate returns true at once and
 * Perform runs only the base behaviour, so the image has no motion of its own.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 手洗い背景
    /// </summary>
    public class WashBackground : Image, IAssemblySprite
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
