/*
 * The counter belt that carries items across the screen during play. PrepareGameStart builds the
 * fast button, the hint icon and six items parked in a row; GameStart sets them moving and starts
 * a spawner that adds new items every 1.5 s. FastForward sweeps the current items off, refills the
 * belt with five new ones and restarts the spawner after a delay. Every other new item is forced
 * to match one of the current orders.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * コンベア
	 */
    public class Conveyor : Image, IAssemblySprite {
        /// <summary>
        /// Flips on every created item, so creations alternate: every second item takes its number
        /// from the current order list, and the rest get a random number in ConveyorItem.Prepare.
        /// It starts false, so the first item is random.
        /// </summary>
        private bool forceCreateCorrectItem = false;
        private ButtonFast buttonFast;
        private ButtonFastIcon icon;

        private List<ConveyorItem> itemList = new List<ConveyorItem> ();
        /// <summary>
        /// Sequence names get Time.time appended when they are created, so each spawner or delay
        /// run has a fresh name; these fields keep the latest name so StopSpawner and FastForward
        /// can find that run.
        /// </summary>
        private string lastSpwnerSequenceName = "Spawner00";
        private string lastDelaySequenceName = "Delay00";

        public Conveyor() : base () {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                // Width is the screen width plus 500, so the belt is wider than the screen.
                size = new Vector2(Container.instance.size.x + 500f, size.y);
                imageSize = new Vector2(Container.instance.size.x + 500f, imageSize.y);

                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());
        }

        /*
         * ゲームスタート準備
		 */
        public void PrepareGameStart () {
            sequence.InitOrLoad("PrepareGameStart").Add(() => {
                imageName = "bg_counter";

                buttonFast = Instantiate<ButtonFast>();
                buttonFast.parent = this;

                icon = Instantiate<ButtonFastIcon>();
                
                // Start slots step by 500 from 1500 down to -1000. The value 0.1 is used instead
                // of 0 because ConveyorItem treats a zero default position as having no slot and
                // skips the slide-in. doMove is false here, so these items wait until GameStart.
                CreateNewItem(new Vector2(1500f, 0f), false);
                CreateNewItem(new Vector2(1000f, 0f), false);
                CreateNewItem(new Vector2(500f, 0f), false);
                CreateNewItem(new Vector2(0.1f, 0f), false);
                CreateNewItem(new Vector2(-500f, 0f), false);
                CreateNewItem(new Vector2(-1000f, 0f), false);
            }).Run();
        }

        /*
         * ゲームスタート
		 */
        public void GameStart () {
            buttonFast.GameStart();

            // Items made in PrepareGameStart have doMove false, so the flag must be set before
            // DoMove, or DoMove returns at once.
            foreach (ConveyorItem item in itemList) {
                item.doMove = true;
                item.DoMove();
            }

            // The first spawner starts 0.75 s after the items begin moving.
            sequence.InitOrLoad("GameStart").Wait(0.75f).Add(() => {
                CreateSpawner();
            }).Run();
        }

        /*
         * ゲーム終了
		 */
        public void GameEnd() {
            StopSpawner();

            // Unlike FastForward, this makes no replacement items, and the spawner is stopped
            // first so nothing new joins the belt.
            foreach (ConveyorItem item in itemList)
                item.FastFoward();
        }

        /*
         * 配列に作った素材を削除
		 */
        public void RemoveItem (ConveyorItem item) {
            itemList.Remove(item);
        }

        public void FastForward () {
            // Refused while the previous fast-forward's delay sequence still exists or while an
            // item is held. For example, a second tap within that sequence's 0.75 + 0.25 s returns
            // here.
            if (sequence.Exists(lastDelaySequenceName) || Container.instance.nowDraggingItemNo != -1)
                return;

            // The spawner stops before the end check, so a tap after the game has ended only stops
            // spawning.
            StopSpawner();

            if (Container.instance.isEndGame)
                return;

            foreach (ConveyorItem item in itemList)
                item.FastFoward();

            // Five replacement items slide to the opening slots without the -1000 one, and they
            // start moving as soon as they arrive because doMove defaults to true.
            CreateNewItem(new Vector2(1500f, 0f));
            CreateNewItem(new Vector2(1000f, 0f));
            CreateNewItem(new Vector2(500f, 0f));
            CreateNewItem(new Vector2(0.1f, 0f));
            CreateNewItem(new Vector2(-500f, 0f));

            lastDelaySequenceName = "Delay" + Time.time;
            // The trailing 0.25 s wait keeps this delay sequence running past the spawner restart,
            // which lengthens the window checked at the top of FastForward.
            sequence.InitOrLoad(lastDelaySequenceName).Wait(0.75f).Add(() => {
                CreateSpawner();
            }).Wait(0.25f).Run();
        }

        /*
         * 生成
		 */
        private void CreateSpawner () {
            // Each new spawner first stops the last one by its stored name, so runs started
            // earlier are not left adding items.
            StopSpawner();

            if (Container.instance.isEndGame)
                return;

            lastSpwnerSequenceName = "Spawner" + Time.time;
            sequence.InitOrLoad(lastSpwnerSequenceName, true).Wait(1.5f).Add(() => {
                CreateNewItem();
            }).Run();
        }

        /*
         * 生成シーケンスをやめる
		 */
        private void StopSpawner () {
            if (sequence.Exists(lastSpwnerSequenceName))
                sequence.Load(lastSpwnerSequenceName).StopImmediately();
        }

        /*
         * 新規アイテム作成
		 */
        private void CreateNewItem() {
            // Vector2.zero gives the item no start slot, so it begins moving from where it is
            // created.
            CreateNewItem(Vector2.zero);
        }

        private void CreateNewItem(Vector2 defaultPosition, bool doMove = true) {
            ConveyorItem item = Instantiate<ConveyorItem>();
            item.doMove = doMove;
            item.defaultPosition = defaultPosition;
            
            if (forceCreateCorrectItem)
                item.itemNo = Models.Pavilion06.SellOrder.instance.orderList[Random.Range(0, Models.Pavilion06.SellOrder.instance.orderList.Count)];

            forceCreateCorrectItem = !forceCreateCorrectItem;
            
            item.parent = this;
            // GameStart, GameEnd and FastForward walk itemList; items remove themselves through
            // RemoveItem before they are destroyed.
            itemList.Add (item);
        }

        /*
         * アニメーションアイコンのプレイ
		 */
        public void ShowFastIcon () {
            icon.Show();
        }

        public void HideFastIcon () {
            // Only alpha changes; a running Show sequence keeps scaling the icon while it is
            // hidden.
            icon.alpha = 0f;
        }
    }
}
