/*
 * Lift-up button for the oil screen. It remembers its starting image during preparation, pulses to
 * invite a press, and on press switches to its pressed image and asks the container to raise the
 * car. The container drives everything else: Pump and Activate to offer the button, Deactivate and
 * Stop once it is pressed, Disable to restore the first image, and Hide to fade it out.
 */
using System.Collections;

using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionOil
{
    public class ButtonLiftUp : Image, IAssemblySprite
    {
        string originalImageName;

        public ButtonLiftUp()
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
                // The image name set before this step is kept so that Disable can return to it
                // after the pressed image has replaced it.
                originalImageName = imageName;
                
                return true;
            });
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // イベント
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        //--------------------

        /// <summary>
        /// ボタンの活性化
        /// </summary>
        public void Activate()
        {
            eventReceivable = true;
        }

        /// <summary>
        /// ボタンの不活性化
        /// </summary>
        public void Deactivate()
        {
            eventReceivable = false;
        }

        /// <summary>
        /// 押下を促す
        /// </summary>
        public void Pump()
        {
            // Each pass resets to normal size, grows to 1.2 over 1 s, then holds for 1 s.
            sequence.InitOrLoad("PumpLiftUpButton", true, -1)
                .Add(() => {
                        scale = Vector3.one;
                    })
                .ScaleTo(this, new Vector3(1.2f, 1.2f, 1f), 1f)
                .Wait(1f)
                .Run();
        }

        /// <summary>
        /// 押下待ちを停止する
        /// </summary>
        public void Stop()
        {
            if (sequence.Exists("PumpLiftUpButton"))
            {
                sequence.Load("PumpLiftUpButton").StopImmediately();
                // Stopping mid-pulse could leave the button enlarged, so scale is reset to 1.
                scale = Vector3.one;
            }
        }

        /// <summary>
        /// ボタンを使用しなくする
        /// </summary>
        public void Disable()
        {
            imageName = originalImageName;
        }

        /// <summary>
        /// 表示を終えようとしている
        /// </summary>
        public void Hide()
        {
            FadeOut(0.5f);
        }

        // 押下時
        void OnPointerDown(PointerEventData eventData)
        {
            // Repeat presses are shut off by the container, whose LiftUpBody calls Deactivate
            // before anything else.
            imageName = "btn_lift_up_on";

            Container.instance.LiftUpBody();
        }
    }
}
