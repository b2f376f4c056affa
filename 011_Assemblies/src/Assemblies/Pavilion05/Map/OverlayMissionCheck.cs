/*
 * Check mark for the mission overlay. If isAction is true, it starts at five times its size and
 * fades in while shrinking to normal over 2 s. If isAction is false, it is shown at full alpha
 * straight away.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionCheck : Image, IAssemblySprite
    {

        /// <summary>
        /// Defaults to true, so the animation plays unless the creator turns it off before Perform
        /// runs.
        /// </summary>
        public bool isAction = true;

        public OverlayMissionCheck()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            if (isAction)
            {
                scale = Vector3.one * 5;
                FadeIn(2, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none);
                ScaleTo(Vector3.one, 2, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.none);
            }
            else
            {
                alpha = 1;
            }
        }
    }
}
