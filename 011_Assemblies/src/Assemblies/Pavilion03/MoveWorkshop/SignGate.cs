/*
 * Places the entrance sign on the left for a wash order and on the right for oil or tire orders,
 * then plays a repeating grow-and-fade pulse until it is hidden. Its positions sit close to the
 * ones TargetArea uses for the same options.
 */
using System.Collections;

using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.MoveWorkshop
{
    /// <summary>
    /// 入口
    /// </summary>
    public class SignGate : Image, IAssemblySprite
    {
        public SignGate()
        {
        }

        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // An option outside these cases keeps the image name and position already set.
                switch (Models.Pavilion03.GameData.instance.orderOption) {
                case Models.Pavilion03.GameData.OrderOption.Wash:
                    {
                        imageName = "sign_gate_left";
                        position = new Vector2(-670f, 350f);
                    }
                    break;
                case Models.Pavilion03.GameData.OrderOption.Oil_01:
                case Models.Pavilion03.GameData.OrderOption.Oil_02:
                case Models.Pavilion03.GameData.OrderOption.Oil_03:
                case Models.Pavilion03.GameData.OrderOption.Tire:
                    {
                        imageName = "sign_gate_right";
                        position = new Vector2(665f, 490f);
                    }
                    break;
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
        }

        //--------------------

        /// <summary>
        /// 表示する
        /// </summary>
        public void Show()
        {
            // Unlike SignFinger.Show, there is no existence check here, so every call goes through
            // InitOrLoad with the same name.
            sequence.InitOrLoad("ShowGateSign", true, -1)
                .Add(() => {
                        // Each pass first restores full size and opacity, because the previous
                        // pass ended scaled up to 1.1 and faded out.
                        scale = new Vector3(1f, 1f, 1f);
                        alpha = 1f;
                    })
                .ScaleTo(this, new Vector3(1.1f, 1.1f, 1f), 1f)
                .FadeOut(this, 1f)
                .Wait(1f)
                .Run();
        }

        /// <summary>
        /// 表示を終えようとしている
        /// </summary>
        public void Hide()
        {
            if (sequence.Exists("ShowGateSign"))
            {
                // Stopping can leave the sign partway through its fade, so alpha is set to 0 to
                // hide it completely.
                sequence.Load("ShowGateSign").StopImmediately();
                alpha = 0;
            }
        }
    }
}
