using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace Assemblies.Pavilion03.OptionOil
{
    /// <summary>
    /// 車
    /// </summary>
    public class Car : Rect
    {
        CarImage image;

        public Car()
        {
        }
        
        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            // CanvasGroupを追加
            onPrepareDelegateList.Add(() =>
            {
                AddCanvasGroup();

                return true;
            });

            // CanvasGroupの追加待ち
            onPrepareDelegateList.Add(() =>
            {
                // Returning false holds preparation until the CanvasGroup added in the previous
                // step exists.
                if (uCanvasGroup == null) {
                    return false;
                }

                return true;
            });
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The lift is created before the car image. The image is kept because OpenBonnet needs
            // it, so OpenBonnet must run only after Perform.
            this.Instantiate<CarLift>();
            image = this.Instantiate<CarImage>();
        }

        /// <summary>
        /// 車体を持ち上げる
        /// </summary>
        public void LiftUpBody()
        {
            // Two passes, each raising the car by 90 units over 1 s with the lift sound. Container
            // waits those 2 s before its next step.
            sequence.Init("LiftUpBody", true, 2)
                .PlaySE(Container.RESOURCE_PREFIX + "SE_lift_up")
                .MoveByYWithWait(this, 90f, 1f, ZennoVik.Tweens.EaseType.linear)
                .Run();
        }

        /// <summary>
        /// ボンネットを開ける
        /// </summary>
        public void OpenBonnet()
        {
            sequence.Init("OpenBonnet")
                .PlaySE(Container.RESOURCE_PREFIX + "SE_open")
                .Add(() =>
                    {
                        // This swaps in the open-bonnet image; the name it uses must be the one
                        // Container preloads.
                        image.OpenBonnet();
                    })
                .Run();
        }
    }
}
