/*
 * Word image created by SmileResult.ShowCounts; once the base Perform finishes, it fades in
 * linearly over one second.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.SellResult
{
    public class SmileWord : Image, IAssemblySprite {
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate{
                return true;
            });
        }
    
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            FadeIn(1, EaseType.linear);
        }
    }
}
