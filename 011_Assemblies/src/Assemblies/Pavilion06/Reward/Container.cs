/*
 * Controller for the reward screen. It builds the home, back, arrow and end buttons plus a
 * RewardParent, and routes button taps to them. It exposes itself through a static instance set in
 * Awake, which the buttons use to call back. Perform shows the arrows and the back button at once
 * only when the Reward model's isPlayGetAnimation is false, and ProcessEnd adds the advertise and
 * end buttons after a 1 s delay. The Toggle methods hand the screen over to other Pavilion06
 * containers through Root.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion06.Reward {
    public class Container : ZennoVik.Assemblies.Core.Container {
        //===============================================
        // Field
        //===============================================
        private ButtonHome buttonHome;
        /// <summary>
        /// Created together with buttonRight by the first ShowMoveButtons call. The Hide methods
        /// need that call to have happened.
        /// </summary>
        private ButtonLeft buttonLeft;
        private ButtonRight buttonRight;
        private ButtonEnd buttonEnd;
        /// <summary>
        /// buttonEnd and buttonReplay stay null until CreateEndButtons runs.
        /// </summary>
        private ButtonReplay buttonReplay;

        /// <summary>
        /// Receives MoveLeft and MoveRight. It is created last in Perform.
        /// </summary>
        private RewardParent rewardParent;

        /// <summary>
        /// Null until CreateEndButtons runs. The advertise methods check for this.
        /// </summary>
        private ImgAdvertiseParent advertise;

        /// <summary>
        /// Holds the Container that last ran Awake. The buttons reach the screen through it.
        /// </summary>
        private static Container _instance = null;
        /// <summary>
        /// Starts true and is cleared in Perform only when no get animation plays. The public
        /// setter lets other code change it.
        /// </summary>
        private bool _nowMoving = true;

        //===============================================
        // Property
        //===============================================
        public bool nowMoving { get => _nowMoving; set => _nowMoving = value; }
        public static Container instance { get => _instance; }

        //===============================================
        // Method
        //===============================================
        public override void Awake() {
            _instance = this;
        }

        public override void Prepare() {
            // The sprite sheet is added before base.Prepare runs.
            AddPrepareSpriteSheet("Pavilion06/Reward/Parts01");
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                // On Escape key-up, asks Root to confirm going back to the title, the same call
                // ButtonHome makes.
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // Logs a view event each time the screen is performed.
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Stamp", 0);

            buttonHome = Instantiate<ButtonHome>();
            // When isPlayGetAnimation is true, neither the arrows nor ButtonBack are created here,
            // and nowMoving stays true.
            if (!Models.Pavilion06.Reward.instance.isPlayGetAnimation) {
                ShowMoveButtons();
                nowMoving = false;
                Instantiate<ButtonBack>();
            }
            rewardParent = Instantiate<RewardParent>();
        }

        public void MoveLeft() {
            rewardParent.MoveLeft();
        }

        public void MoveRight() {
            rewardParent.MoveRight();
        }

        public void HideMoveButtonLeft() {
            // Setting alpha to 0 hides a button without destroying it.
            buttonLeft.alpha = 0f;
            buttonRight.alpha = 1f;
        }

        public void HideMoveButtonRight() {
            buttonLeft.alpha = 1f;
            buttonRight.alpha = 0f;
        }

        public void HideMoveButtons() {
            buttonLeft.alpha = 0f;
            buttonRight.alpha = 0f;
        }

        public void ShowMoveButtons() {
            // Only buttonLeft is tested. Both arrows are created together on the first call and
            // reused after that.
            if (buttonLeft == null) {
                buttonLeft = Instantiate<ButtonLeft>();
                buttonRight = Instantiate<ButtonRight>();
            }
            buttonLeft.alpha = 1f;
            buttonRight.alpha = 1f;
        }

        public void ProcessEnd() {
            sequence
                .InitOrLoad("Delay", false, -1)
                .Wait(1.0f)
                .Add(delegate () {
                    // The end buttons appear 1 s after ProcessEnd is called.
                    CreateEndButtons();
                })
                .Run()
            ;
        }

        private void CreateEndButtons() {
            advertise = Instantiate<ImgAdvertiseParent>();
            // The voice starts along with the advertise, before the End and Replay buttons are
            // created.
            ResourceLoader.instance.PlayVoice("Pavilion06/Reward/VO_mc_gameend_macadventure");

            buttonEnd = Instantiate<ButtonEnd>();
            buttonReplay = Instantiate<ButtonReplay>();
        }

        public void ActivateEndButtons() {
            // Requires CreateEndButtons to have run, since buttonEnd and buttonReplay are null
            // before it.
            buttonHome.eventReceivable = true;
            buttonEnd.eventReceivable = true;
            buttonReplay.eventReceivable = true;
        }

        public void DeactivateEndButtons() {
            buttonHome.eventReceivable = false;
            buttonEnd.eventReceivable = false;
            buttonReplay.eventReceivable = false;
        }

        public void DoReplay() {
            // With no burger selected (Unknown), replay starts from SellOrder. With any other
            // selection, it goes back to MakeBurger.
            if (Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Unknown) {
                ToggleSellOrder();
            } else {
                ToggleMakeBurger();
            }
        }

        public void ActivateAdvertise() {
            // Does nothing before CreateEndButtons has created the advertise.
            if (advertise != null) {
                advertise.ActivateAdvertise();
            }
        }

        public void DeactivateAdvertise() {
            if (advertise != null) {
                advertise.DeactivateAdvertise();
            }
        }

        private void ToggleMakeBurger() {
            // The type arguments are the target Pavilion06 container first and this Reward
            // Container second.
            Root.instance.ToggleContainer<Pavilion06.MakeBurger.Container, Container>();
        }

        private void ToggleSellOrder() {
            Root.instance.ToggleContainer<Pavilion06.SellOrder.Container, Container>();
        }

        public void ToggleTitle() {
            // Public so that ButtonEnd can call it after its pulse.
            Root.instance.ToggleContainer<Pavilion06.Title.Container, Container>();
        }

        public void TogglePrepare() {
            // Public so that ButtonBack can call it once its sound has finished.
            Root.instance.ToggleContainer<Pavilion06.Prepare.Container, Container>();
        }
    }
}
