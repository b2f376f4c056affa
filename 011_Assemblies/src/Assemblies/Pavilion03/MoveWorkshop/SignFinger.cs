/*
 * Shows a pointing finger that travels between two points in a repeating sequence named
 * "ShowFingerSign", and stops and hides it on request.
 */
using System.Collections;

using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.MoveWorkshop
{
    /// <summary>
    /// 指
    /// </summary>
    public class SignFinger : Image, IAssemblySprite
    {
        public SignFinger()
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
        public void Show(Vector3 from, Vector3 to)
        {
            // If a sequence already exists under that name, the call returns at once, so it
            // neither starts a second loop nor changes the current path.
            if (sequence.Exists("ShowFingerSign"))
            {
                return;
            }

            // Each pass sets alpha to 0.8, then moves the finger from the start point to the end
            // point over 1.5 s and waits for the move to finish.
            sequence.InitOrLoad("ShowFingerSign", true, -1)
                .Add(() => {
                        alpha = 0.8f;
                    })
                .MoveWithWait(this, from, to, 1.5f)
                .Run();
        }

        /// <summary>
        /// 表示を終えようとしている
        /// </summary>
        public void Hide()
        {
            if (sequence.Exists("ShowFingerSign"))
            {
                // Stopping leaves the finger wherever the move had reached, so alpha is forced to
                // 0 to hide it at once.
                sequence.Load("ShowFingerSign").StopImmediately();
                alpha = 0;
            }
        }
    }
}
