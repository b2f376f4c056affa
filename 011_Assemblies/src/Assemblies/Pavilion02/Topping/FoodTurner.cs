/*
 * The turner image, which makes one out-and-back move when the hamburg is served. Prepare records
 * where it starts, and Show moves it to (280, -30, 0) and then back to that recorded point.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion02.Topping
{
    public class FoodTurner : Image, IAssemblySprite
    {
        private Vector2 originalPosition;

        //▼===========================================================================================================

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // 現在の座標をキープ
                originalPosition = position;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }

        //▲===========================================================================================================

        #region animation

        public void Show()
        {
            // Each leg takes 1 with ease-in-out sine, so the round trip lasts 2. The saved Vector2
            // is returned with a z of 0.
            sequence
                .Init("ShowTurner")
                .MoveToWithWait(this, new Vector3(280, -30, 0), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .MoveToWithWait(this, new Vector3(originalPosition.x, originalPosition.y, 0), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        #endregion
    }
}
