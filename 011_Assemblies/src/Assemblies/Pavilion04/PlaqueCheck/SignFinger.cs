/*
 * A semi-transparent hand hint that glides along one of six fixed paths, one per tooth, to show
 * where to drag. The container shows it for the next tooth and hides it while the player drags.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class SignFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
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
            yield return base.Perform();
        }

        /// <summary>
        /// Start and end points of each path, indexed like the teeth: 0 to 2 for the upper row and
        /// 3 to 5 for the lower.
        /// </summary>
        private static List<Vector3[]> POSITION_LIST;

        static SignFinger()
        {
            var p = new List<Vector3[]>();
            p.Add(new Vector3[]{new Vector3(-700, -450), new Vector3(-450, 100)});
            p.Add(new Vector3[]{new Vector3(-250, 200), new Vector3(320, 200)});
            p.Add(new Vector3[]{new Vector3(500, 100), new Vector3(750, -450)});
            p.Add(new Vector3[]{new Vector3(-700, 350), new Vector3(-450, -250)});
            p.Add(new Vector3[]{new Vector3(-280, -350), new Vector3(320, -350)});
            p.Add(new Vector3[]{new Vector3(500, -250), new Vector3(750, 300)});
            POSITION_LIST = p;
        }

        /// <summary>
        /// InitOrLoad reuses the named sequence. Each call sets alpha to 0.8 and moves from the
        /// start point to the end point over 2 seconds with easeOutQuad, without looping.
        /// </summary>
        public void Show(int currentProcessIndex)
        {
            sequence.InitOrLoad("ShowFingerSign")
                .Add(() =>
                    {
                        alpha = 0.8f;
                    })
                .MoveWithWait(this, POSITION_LIST[currentProcessIndex][0], POSITION_LIST[currentProcessIndex][1], 2.0f, EaseType.easeOutQuad, LoopType.none)
                .Run();
        }

        public void Hide()
        {
            // Acts only once Show has created the sequence; before that, alpha is left as it is.
            if (sequence.Exists("ShowFingerSign"))
            {
                sequence.Load("ShowFingerSign").StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
