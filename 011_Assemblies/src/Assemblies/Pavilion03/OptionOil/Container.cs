/*
 * Runs the oil-change screen as a fixed chain of steps. Preparation queues the audio, images and
 * sprite sheets; Perform builds every child assembly and keeps references to them; and OnPerform,
 * registered as a did-perform callback, starts the first prompt. Each later step is a public
 * method that children reach through the static instance: the buttons call LiftUpBody and
 * OpenBonnet, and Oil calls PourInNewOil. Most steps turn off the current control, play sound and
 * voice, then show and enable the next one. The last step marks the order complete and switches to
 * the order container.
 */
using System.Collections;
using System.Collections.Generic;

using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Models.Pavilion03;
using UnityEngine;

namespace Assemblies.Pavilion03.OptionOil
{
    /// <summary>
    /// 容器：コンテナ
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        // リソースのプレフィックス
        public const string RESOURCE_PREFIX = "Pavilion03/OptionOil/";

        /// <summary>
        /// Awake sets this to the most recently awakened container of this type; children reach the
        /// flow through it.
        /// </summary>
        static Container _instance = null;
        /// <summary>
        /// インスタンス
        /// </summary>
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// These fields are filled in Perform, and the step methods use them, so no step may run
        /// before Perform has created the children.
        /// </summary>
        OldOil oldOil;
        OilReceiver oilReceiver;
        Oil oil;
        Car car;
        ButtonLiftUp buttonLiftUp;
        ButtonOpen buttonOpen;
        Overlay overlay;
        OilCans oilCans;
        SignPointer signPointer;
        SignFinger signFinger;
        Assemblies.Pavilion03.Common.Balloon balloon;
        Assemblies.Pavilion03.Common.ParticleTwinkleWhite particleTwinkleWhite;
        Assemblies.Pavilion03.Common.ParticleTwinkleYellow particleTwinkleYellow;
        Assemblies.Pavilion03.Common.ButtonPause buttonPause;

        //---

        /// <summary>
        /// アウェイク
        /// </summary>
        public override void Awake ()
        {
            // Assigning the instance in Awake means children created later in Perform already find
            // it through instance.
            _instance = this;
        }

        /// <summary>
        /// Queues every sound and image the screen plays or loads later. The two car paths use the
        /// same index and format as CarImage, so the file CarImage requests is one queued here.
        /// </summary>
        void PrepareResources()
        {
            AddPrepareAudioItem ("Pavilion03/Common/SE_finish");
            AddPrepareAudioItem ("Pavilion03/Common/SE_NG");
            AddPrepareAudioItem ("Pavilion03/Common/SE_OK");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_finish");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_good");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_keep_it_up");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_lets_except_old_oil");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_lets_lift_up");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_lets_open_bonnet");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_lets_pour_in_new_oil");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_lets_select_oil");
            AddPrepareAudioItem ("Pavilion03/OptionOil/VO_ready");
            AddPrepareAudioItem (Container.RESOURCE_PREFIX + "SE_lift_up");
            AddPrepareAudioItem (Container.RESOURCE_PREFIX + "SE_oil");
            AddPrepareAudioItem (Container.RESOURCE_PREFIX + "SE_open");
            
            AddPrepareRawImage("Pavilion03/Common/background");
            AddPrepareRawImage("Pavilion03/Common/" + "car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index));
            AddPrepareRawImage("Pavilion03/Common/lift");
            AddPrepareRawImage( Container.RESOURCE_PREFIX + "car_bonnet_open_{0:D2}"
                .Sprintf(Models.Pavilion03.Car.instance.index));

            AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
            AddPrepareSpriteSheet(Container.RESOURCE_PREFIX + "Parts01");
        }
        
        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            // The queue is filled before base.Prepare, so these items are already listed when the
            // base preparation runs.
            PrepareResources();

            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });

            // OnPerform, which relies on the child fields, is registered here as a did-perform
            // callback instead of being called from Perform.
            didPerformDelegateList.Add(OnPerform);
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // キーイベントハンドラー登録
            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
            
            // Children are created in this order and kept in fields for the steps; Background is
            // not kept because no step touches it.
            this.Instantiate<Background>();
            oldOil = this.Instantiate<OldOil>();
            oilReceiver = this.Instantiate<OilReceiver>();
            oil = this.Instantiate<Oil>();
            car = this.Instantiate<Car>();
            buttonLiftUp = this.Instantiate<ButtonLiftUp>();
            buttonOpen = this.Instantiate<ButtonOpen>();
            overlay = this.Instantiate<Overlay>();
            oilCans = this.Instantiate<OilCans>();
            signPointer = this.Instantiate<SignPointer>();
            signFinger = this.Instantiate<SignFinger>();
            balloon = this.Instantiate<Assemblies.Pavilion03.Common.Balloon>();
            particleTwinkleWhite = this.Instantiate<Assemblies.Pavilion03.Common.ParticleTwinkleWhite>();
            particleTwinkleYellow = this.Instantiate<Assemblies.Pavilion03.Common.ParticleTwinkleYellow>();
            buttonPause = this.Instantiate<Assemblies.Pavilion03.Common.ButtonPause>();
        }

        //---

        // EVENT

        void OnPerform()
        {
            // Opening prompt: show the balloon, wait 1 s, play the lift voice, then pulse and
            // enable the lift button.
            sequence.Init("ShowOptionOilScreen")
                .Add(() => {
                        balloon.Show();
                    })
                .Wait(1f)
                .PlayVoice(RESOURCE_PREFIX + "VO_lets_lift_up")
                .Add(() => {
                        buttonLiftUp.Pump();
                        buttonLiftUp.Activate();
                    })
                .Run();
        }
        
        //---

        /// <summary>
        /// 車体を持ち上げる
        /// </summary>
        public void LiftUpBody()
        {
            sequence.Init("LiftUpBody")
                .Add(() => {
                    // Deactivate comes first so a second press during the 2 s lift is ignored.
                    buttonLiftUp.Deactivate();
                    buttonLiftUp.Stop();
                    car.LiftUpBody();
                })
                .Wait(2f)
                .Add(() => {
                    // The 2 s wait matches Car.LiftUpBody's two 1 s passes; after it, the lift
                    // button returns to its first image.
                    buttonLiftUp.Disable();
                })
                .PlaySE("Pavilion03/Common/SE_finish")
                .PlayVoice(RESOURCE_PREFIX + "VO_ready")
                .WaitForFinishPlayVoice()
                .Wait(0.5f)
                .PlayVoice(RESOURCE_PREFIX + "VO_lets_open_bonnet")
                .Add(() => {
                    // After the ready voice finishes and a further 0.5 s, the open button is
                    // offered the same way the lift button was.
                    buttonOpen.Pump();
                    buttonOpen.Activate();
                })
                .Run();
        }

        /// <summary>
        /// ボンネットを開ける
        /// </summary>
        public void OpenBonnet()
        {
            sequence.Init("OpenBonnet")
                .Add(() => {
                    // The button is deactivated and its pulse stopped before the bonnet opens, so
                    // the press cannot repeat.
                    buttonOpen.Deactivate();
                    buttonOpen.Stop();
                    car.OpenBonnet();
                })
                .Wait(1f)
                .PlayVoice(RESOURCE_PREFIX + "VO_good")
                .WaitForFinishPlayVoice()
                .Wait(0.5f)
                .PlayVoice(RESOURCE_PREFIX + "VO_lets_except_old_oil")
                .Add(() => {
                        // Both buttons fade out and the old-oil controls appear, with the pointer
                        // sign enabled.
                        buttonLiftUp.Hide();
                        buttonOpen.Hide();
                        oilReceiver.Show();
                        signFinger.Show();
                        signPointer.Show();
                        signPointer.Activate();
                })
                .Run();
        }

        /// <summary>
        /// 古い油を抜く
        /// </summary>
        public void ExceptOldOil()
        {
            // The old oil drains for 3 s before it and the receiver are hidden. After another 0.5
            // s comes the keep-it-up voice, then 4 s more and the selection voice, and only then
            // do the overlay, cans and finger show.
            sequence.Init("ExceptOldOil")
                .Add(() => {
                    signPointer.Deactivate();
                    signPointer.Hide();
                    signFinger.Hide();
                    oldOil.Except();
                })
                .Wait(3f)
                .Add(() => {
                    oldOil.Hide();
                    oilReceiver.Hide();
                })
                .Wait(0.5f)
                .PlayVoice(RESOURCE_PREFIX + "VO_keep_it_up")
                .Wait(4f)
                .PlayVoice(RESOURCE_PREFIX + "VO_lets_select_oil")
                .Add(() => {
                        overlay.Show();
                        oilCans.Show();
                        signFinger.Show();
                })
                .Run();
        }


        /// <summary>
        /// 新しい油缶が選択された
        /// </summary>
        public void SelectedNewOil(int index)
        {
            // The can index is compared with the ordered option as an integer. A wrong can only
            // plays the NG sound and returns, which leaves the cans, overlay and finger up so
            // another can may be tried.
            if (index != (int)Models.Pavilion03.GameData.instance.orderOption) {
                ResourceLoader.instance.PlaySE ("Pavilion03/Common/SE_NG");
                return;
            }

            // A match hides the selection controls, plays OK and the pour voice, then shows the
            // new oil and enables dragging it.
            sequence.Init("SelectedNewOil")
                .Add(() => {
                    signFinger.Hide();
                    oilCans.Hide();
                    overlay.Hide();
                })
                .PlaySE("Pavilion03/Common/SE_OK")
                .PlayVoice(RESOURCE_PREFIX + "VO_lets_pour_in_new_oil")
                .Add(() => {
                    oil.Show();
                    oil.Activate();
                    signFinger.Show();
                })
                .Run();
        }

        /// <summary>
        /// 新しい油を注ぎ込む
        /// </summary>
        public void PourInNewOil()
        {
            sequence.Init("PourInNewOil")
                .Add(() => {
                    // The oil stops taking drags before its pour animation starts; Oil's own
                    // poured flag also blocks a second call.
                    signFinger.Hide();
                    oil.Deactivate();
                    oil.PourIn();
                })
                .Wait(5f)
                .Add(() => {
                        // Five seconds after the pour starts, the pause button's GameObject is
                        // destroyed, so it is gone for the finish sequence and the switch that
                        // follows.
                        Destroy(buttonPause.gameObject);
                        oil.Hide();
                    })
                .PlaySE("Pavilion03/Common/SE_finish")
                .PlayVoice(RESOURCE_PREFIX + "VO_finish")
                .Add(() => {
                        particleTwinkleWhite.Play();
                        particleTwinkleYellow.Play();
                    })
                .Wait(5f)
                .Add(() => {
                        // After 5 s of particles, the process is set to OrderComplete before
                        // ToggleContainer is called with the order container and this one.
                        Models.Pavilion03.GameData.instance.process = Models.Pavilion03.GameData.Process.OrderComplete;
                        Root.instance.ToggleContainer<Assemblies.Pavilion03.Order.Container, Container>();
                    })
                .Run();
        }
    }
}
