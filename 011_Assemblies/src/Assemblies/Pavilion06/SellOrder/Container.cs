/*
 * The top-level screen for the ordering game. It builds the home button, background, conveyor,
 * smile panel, staff and a tutorial customer, and it exposes a static instance that the other
 * parts read for screen size, the ended flag and the held item. The flow is Perform, then
 * GameStart, which creates the timer and a second customer and starts the background, timer and
 * conveyor only once the start notice allows it. GameEnd drops a shutter, marks the game ended,
 * flushes the conveyor and switches to the result container after the closing voice.
 */
using System.Collections;

using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

using Firebase.Analytics;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * コンテナ
     * かんたんお会計！
	 */
    public class Container : ZennoVik.Assemblies.Core.Container {
        private BackgroundPanel backgroundPanel = null;
        private Conveyor conveyor = null;
        private TimerProgress timer = null;
        private SmilePanel smilePanel = null;
        private Customer tutorialCustomer = null;
        private ImgRegister imgRegister = null;

        /// <summary>
        /// Awake sets this and nothing here clears it, so it points at the most recently woken
        /// container; the prepare steps of the child parts read it.
        /// </summary>
        private static Container _instance = null;
        /// <summary>
        /// Holds the item number of the conveyor item currently being held, or -1 when nothing is
        /// held. ConveyorItem sets it on pointer down, and FastFoward and OnApplicationPause reset
        /// it. New grabs and conveyor fast-forwards are refused while it is not -1.
        /// </summary>
        private int _nowDraggingItemNo = -1;
        /// <summary>
        /// Only GameEnd sets this, one second after the shutter appears, and this class never
        /// resets it.
        /// </summary>
        private bool _isEndGame = false;

        public Container() : base() {
        }

        public int nowDraggingItemNo { get {
                return _nowDraggingItemNo;
            } set {
                _nowDraggingItemNo = value;
            }
        }

        public bool isEndGame { get {
                return _isEndGame;
            }
        }

        public static Container instance { get {
                return _instance;
            }
        }

        public override void Awake () {
            _instance = this;
        }

        public override void Prepare () {
            AddPrepareSpriteSheet("Pavilion06/SellOrder/Customer");
            AddPrepareSpriteSheet("Pavilion06/SellOrder/Parts01");
            AddPrepareSpriteSheet("Pavilion06/SellOrder/Parts02");
            AddPrepareAudioItem("Pavilion06/SellOrder/VO_mc_service_start");

            base.Prepare();
            onPrepareDelegateList.Add(() => {
                // Escape leads to the same confirm-back-to-title call that the home button uses.
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());

            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Crew:Order");
            FirebaseAnalytics.LogEvent("show",
                new Parameter("pavilion", "briberix"),
                new Parameter("screen", "sellorder"));

            // Both shared models are cleared on every entry, so order state from an earlier round
            // does not carry over.
            Models.Pavilion06.MakeBurger.instance.Clear();
            Models.Pavilion06.SellOrder.instance.Clear();

            ResourceLoader.instance.PlayBGM("Pavilion06/SellOrder/BGM_service_01");

            Instantiate<ButtonHome>();

            backgroundPanel = Instantiate<BackgroundPanel>();

            conveyor = Instantiate<Conveyor>();

            smilePanel = Instantiate<SmilePanel>();

            Instantiate<StaffGirl>();

            // The tutorial customer is created as a child of the conveyor on the left side;
            // GameStart later adds a second customer on the right.
            tutorialCustomer = conveyor.Instantiate<Customer>();
            tutorialCustomer.isTutorial = true;
            tutorialCustomer.side = Customer.Side.Left;

            imgRegister = Instantiate<ImgRegister>();
        }

        public void ShowTutorial() {
            Instantiate<ImgTutorial>();
        }

        /*
         * ゲームスタート
		 */
        public void GameStart () {
            timer = Instantiate<TimerProgress>();

            // GameStart expects Perform to have created imgRegister, which is removed here when
            // play begins.
            Destroy(imgRegister.gameObject);

            conveyor.PrepareGameStart();

            tutorialCustomer.PrepareGameStart();

            Customer customer2 = conveyor.Instantiate<Customer>();
            customer2.side = Customer.Side.Right;

            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Crew:Game");

            // Declared outside the sequence so that the later wait step can see the notice created
            // by the first step. The null check there also passes once the notice has been
            // destroyed.
            Notice notice = null;

            // Order of steps: show the start notice, wait 2 s, play the start voice, preload the
            // second BGM, wait 1 s and for the voice to end, and wait until the notice reports
            // canStart. Then the background, timer and conveyor start together and the second BGM
            // plays.
            sequence.InitOrLoad("GameStart").Add(() => {
                notice = Instantiate<Notice>();
                notice.doMove = true;
                notice.type = Notice.Type.GameStart;
            }).Wait(2.0f).PlayVoice("Pavilion06/SellOrder/VO_mc_service_start").Add(() => {
                ResourceLoader.instance.PrepareAudioItem("Pavilion06/SellOrder/BGM_service_02");
            }).Wait(1f).WaitForFinishPlayVoice().WaitForResult(() => {
                return notice == null || notice.canStart;
            }).Add(() => {
                backgroundPanel.GameStart();
                timer.GameStart();
                conveyor.GameStart();
            }).PlayBGM("Pavilion06/SellOrder/BGM_service_02").Run();
        }

        /*
         * 次のお客さんを作る
		 */
        public void CreateNextCustomer (Customer.Side side) {
            Customer customer = conveyor.Instantiate<Customer>();
            customer.side = side;

            // The count is compared by equality, so the hint plays only when the list holds
            // exactly five entries at this moment and not for larger counts.
            if (Models.Pavilion06.SellOrder.instance.customerList.Count == 5 && !instance.isEndGame)
                conveyor.ShowFastIcon();
        }

        /*
         * 笑顔の拡散ワード
		 */
        public void AddSmile (Vector2 initPosition) {
            smilePanel.AddSmile(initPosition);
        }

        /*
         * ゲーム終了
		 */
        public void GameEnd () {
            // The hint icon is hidden at once, before the shutter and the one-second delay.
            conveyor.HideFastIcon();

            sequence.InitOrLoad("GameEnd").Add(() => {
                Instantiate<Shutter>();
            }).Wait(1f).Add(() => {
                // The ended flag is raised only after the 1 s shutter delay, so taps during that
                // second still see the game as running; conveyor.GameEnd then sweeps the belt.
                _isEndGame = true;

                conveyor.GameEnd();
            }).Wait(0.5f).PlayVoice("Pavilion06/SellOrder/VO_mc_closed").WaitForFinishPlayVoice().PlayBGM("Pavilion06/SellOrder/BGM_service_01").Add(() => {
                // Replaces this container with the SellResult container once the closing voice has
                // finished and the first BGM has been started again.
                Root.instance.ToggleContainer<SellResult.Container, Container>();
            }).Run();
        }
    }
}
