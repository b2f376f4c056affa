/*
 * Marker sprite that starts an animation sequence once performed. After waiting 1 s it grows to
 * 1.2 times size in 0.5 s and then scales to 0.9 in 0.25 s, 1.75 s per pass.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare {
    public class WashSoapTarget : Image, IAssemblySprite {
        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            // Has no dependencies, so the prepare check returns true at once.
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            sequence
                .InitOrLoad("Init", true, -1)
                .Wait(1.0f)
                .ScaleToWithWait(this, Vector3.one * 1.2f, 0.5f, EaseType.linear, LoopType.none)
                .ScaleToWithWait(this, Vector3.one * 0.9f, 0.25f, EaseType.linear, LoopType.none)
                .Run()
            ;
        }
    }
}
