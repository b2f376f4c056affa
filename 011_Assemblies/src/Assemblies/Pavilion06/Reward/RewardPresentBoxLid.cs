/*
 * Counterpart of the box body for the lid: it picks an image from index and flies it 1000 units
 * upward over one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.Reward {
    public class RewardPresentBoxLid : Image, IAssemblySprite {
        public int index = -1;

        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                if(index == -1) {
                    return false;
                } else {
                    // Same grouping as the body with suffix a, so index 5 to 8 gives present_02a.
                    imageName = "present_{0:D2}a".Sprintf((index - 1) / 4 + 1);
                }
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            MoveByY(1000f, 1f, EaseType.easeOutSine);
            // Destruction waits 1.05 s, just past the end of the 1 s tween.
            Destroy(gameObject, 1.05f);
        }
    }
}
