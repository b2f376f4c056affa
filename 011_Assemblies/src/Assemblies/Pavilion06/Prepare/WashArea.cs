/*
 * Runs the hand-washing step. Perform plays the opening voice and builds the background, basin,
 * home button, faucet, both hands, soap and soap guide; the faucet, hands and soap get this area
 * as their parent. The public steps hand off through timed sequences, and each one removes a guide
 * or object created earlier: ProcessSoap destroys Perform's soap guide, and ProcessWater destroys
 * the faucet guide that ProcessPrepareWater creates. Bubbles collect in bubbleList, which is later
 * used to attach them to the hands and finally to fade them out. Completion ends in
 * Container.StartMakeMode.
 */
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Behaviour;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 手洗い Area
    /// </summary>
    public class WashArea : ZennoVik.Assemblies.Core.Rect
    {
        /// <summary>
        /// The first batch gets indices 0 to 9, and ChangeParentToHand splits them by parity into
        /// five on the left hand and five on the right.
        /// </summary>
        private const int     BUBBLE_NUM = 10;           // バブルの数

        private List<WashBubble> bubbleList = new List<WashBubble>();        // バブルまとめ
        private WashFaucet       faucet;                 // ノブ
        private WashSoap         soap;                   // ぼんぼん
        private WashFaucetTarget faucetTarget;           // ノブ誘導
        private WashSoapTarget   soapTarget;             // ぼんぼん誘導
        private WashHandLeft     handLeft;               // 左手
        private WashHandRight    handRight;              // 右手
        private WashWater        water;                  // 水

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // The area covers the whole container.
                size = Container.instance.size;
                
                return true;
            });
        }
        
        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());

            ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_wash_start");

            this.Instantiate<WashBackground>();
            this.Instantiate<WashBasin>();
            this.Instantiate<ButtonHome>().spriteSheetName = "Pavilion06/Prepare/Parts03";
            
            faucet = this.Instantiate<WashFaucet>();
            faucet.parent = this;
            
            handLeft = this.Instantiate<WashHandLeft>();
            handLeft.parent = this;
            
            handRight = this.Instantiate<WashHandRight>();
            handRight.parent = this;
            
            soap = this.Instantiate<WashSoap>();
            soap.parent = this;

            soapTarget = this.Instantiate<WashSoapTarget>();
        }

        public void ProcessSoap()
        {
            handLeft.ProcessSoap();
            handRight.ProcessSoap();

            Destroy(soapTarget.gameObject);

            // Timeline: 0.5 s, elbow voice, 1.5 s, spawn bubbles and start the bubble sound, wait
            // for the voice, then the nails voice. Next the sound stops and bubbles attach to the
            // hands before both hands move. After that voice ends, the right-elbow voice plays,
            // then 1.5 s and its end pass, and the left hand starts washing while the right hand
            // gets a finger guide.
            sequence.InitOrLoad("SoapTap").Wait(0.5f).PlayVoice("Pavilion06/Prepare/VO_mc_wash_elbow").Wait(1.5f)
                .Add(() =>
                {
                    // Each bubble needs an index other than -1, because its prepare delegate
                    // returns false until one is set.
                    for (int i = 0; i < BUBBLE_NUM; ++i)
                    {
                        var bubble = this.Instantiate<WashBubble>();
                        bubble.index = i;
                        bubbleList.Add(bubble);
                    }
                }).PlaySE("Pavilion06/Prepare/SE_bubble", default(float?), true).WaitForFinishPlayVoice()
                .PlayVoice("Pavilion06/Prepare/VO_mc_wash_nails").Add(() =>
                {
                    ResourceLoader.instance.StopSE();
                    // 手を手前に
                    foreach (var bubble in bubbleList)
                    {
                        // Reparenting comes before the hands move, so the bubbles travel with
                        // their hand's transform.
                        bubble.ChangeParentToHand(handLeft, handRight);
                    }
            
                    handLeft.MoveToCenter();    
                    handRight.MoveToCenter();    
                }).WaitForFinishPlayVoice().PlayVoice("Pavilion06/Prepare/VO_mc_wash_elbow_right").Wait(1.5f)
                .WaitForFinishPlayVoice().Add(() =>
                {
                    handLeft.ProcessWashing();
                    // 右手を洗う
                    handRight.ShowFingerGuide();
                }).Run();
        }

        /// <summary>
        /// Adds one bubble as a child of the chosen hand. It keeps a fixed y, and its index is 0
        /// for left and 1 for right, so the parity rule in ChangeParentToHand still points at the
        /// same hand.
        /// </summary>
        public void MakeBubbleAdditional(bool isLeftHand, bool putPalm = false)
        {
            WashBubble bubble = null;
            if (isLeftHand)
            {
                bubble = handLeft.Instantiate<WashBubble>();
            }
            else
            {
                bubble = handRight.Instantiate<WashBubble>();
            }

            bubble.isMoveY = false;
            if (putPalm)
            {
                // Palm placement mirrors x by hand: left gives (150, 300) and right gives (-150,
                // 300).
                bubble.position = new Vector2(150 * (isLeftHand ? 1 : -1), 300);
            }
            else
            {
                // Otherwise the bubble sits on the hand's centre line at a random height between
                // -300 and 300.
                bubble.position = new Vector2(0, Random.Range(-300f, 300f));
            }

            bubble.index = isLeftHand ? 0 : 1;
            bubbleList.Add(bubble);
        }
        public void ProcessWashingWithRight()
        {
            // Switches the finger guide from the right hand to the left after the right hand
            // starts washing.
            ResourceLoader.instance.PlayVoice("Pavilion06/Prepare/VO_mc_wash_elbow_left");
            
            handRight.HideFingerGuide();
            handRight.ProcessWashing();

            // 左手を洗う
            handLeft.ShowFingerGuide();
        }

        public void ProcessPrepareWater()
        {
            // Removes the left-hand guide that ProcessWashingWithRight showed.
            handLeft.HideFingerGuide();
            sequence.InitOrLoad("ProcessPrepareWater")
            .PlayVoice("Pavilion06/Prepare/VO_mc_wash_rinse").Wait(1).WaitForFinishPlayVoice().Add(() =>
            {
                faucet.ProcessStart();                          // フォーセットスタート

                // Stored so that ProcessWater can destroy it; ProcessWater therefore needs this
                // step to have run first.
                faucetTarget = this.Instantiate<WashFaucetTarget>();
            }).Run();
        }

        public void ProcessWater()
        {
            Destroy(faucetTarget.gameObject);

            // Timeline: 0.5 s, water appears, water sound, 0.5 s, left hand rinses, 0.5 s, every
            // bubble fades and the final image loads. After the sound ends and another 2 s pass,
            // the hands complete, props are removed and the finish image and particles appear.
            // Then the end voice plays, and after 3.5 s and its end the scene switches to burger
            // making.
            sequence.InitOrLoad("WaterTap").Wait(0.5f).Add(() =>
            {
                water = this.Instantiate<WashWater>();
            }).PlaySE("Pavilion06/Prepare/SE_water").Wait(0.5f).Add(() =>
            {
                // 手を洗う
                handLeft.ProcessWashingWater();
            }).Wait(0.5f).Add(() =>
            {
                // バブルが流れる
                foreach (var bubble in bubbleList)
                {
                    bubble.Hide();
                }
                // Loaded ahead of time for the WashFin raw image created later in this sequence.
                ResourceLoader.instance.PrepareRawImage("Pavilion06/Prepare/bg_fin_handwash");
            }).WaitForFinishPlaySE().Wait(2).Add(() =>
            {
                // 完了！
                handLeft.ProcessComplete();
                handRight.ProcessComplete();
                Destroy(soap.gameObject);
                Destroy(faucet.gameObject);
                // water was created earlier in this same sequence, so it is set by this point.
                Destroy(water.gameObject);
                this.Instantiate<WashFin>();
                this.Instantiate<ParticleKirakira>();
            }).PlayVoice("Pavilion06/Prepare/VO_mc_wash_end").Wait(3.5f).WaitForFinishPlayVoice().Add(() => {
            // ここでハンバーガーに遷移
            Container.instance.StartMakeMode();
           }).Run();
        }
    }
}
