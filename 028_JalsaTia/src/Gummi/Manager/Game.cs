/*
 * Keeps the state of one play session as a singleton: the current Stage model, the move and retry
 * counters, the scene components that draw the board, every gummi object and the subset that is
 * still moving. ShowStage logs the start, rebuilds the components through BuildStage, and then
 * starts a tutorial or the description. Each gummi calls MoveComplete when it lands. MoveComplete
 * works out the cell, updates the counters and, once nothing moves and the board matches, copies
 * the result into Model.Game, saves it and shows the result. The moving list also drives sorting
 * order and drag permission.
 */
using System.Linq;
using AccessorUtility;
using UnityEngine;
using M = JalsaTia.Gummi.Model;

namespace JalsaTia.Gummi.Manager
{
    /// <summary>
    /// シーンをまたいで使われる情報を持つシングルトンクラス
    /// </summary>
    /// <seealso cref="UnityModule.Singleton&lt;JalsaTia.Gummi.Manager.Game&gt;" />
    public class Game : UnityModule.Singleton<Game>
    {
        /// <summary>
        /// The current stage model; it must be assigned before ShowStage, Reset or MoveComplete,
        /// which all read it.
        /// </summary>
        private JalsaTia.Gummi.Model.Stage stage;

        /// <summary>
        /// 移動数
        /// </summary>
        private int movesCount;

        /// <summary>
        /// ゲームに登場する全てのグミを管理するリスト
        /// </summary>
        private System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi> gummiList;

        public JalsaTia.Gummi.Model.Stage Stage
        {
            get { return stage; }
            set { this.stage = value; }
        }

        /// <summary>
        /// The setter is private, so the count changes only in this class: Reset and BuildStage set
        /// it to 0, and MoveComplete adds one for each real move.
        /// </summary>
        public int MovesCount
        {
            get
            {
                return this.movesCount;
            }
            private set
            {
                this.movesCount = value;
            }
        }

        /// <summary>
        /// Created empty on first read; the setter can swap in another list, and
        /// CalculateSortingOrder, ChangeKinematicAllGummi and the clear step in MoveComplete all
        /// walk whichever list is current.
        /// </summary>
        public System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi> GummiList
        {
            get
            {
                if (this.gummiList == null)
                {
                    this.gummiList = new System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi>();
                }
                return this.gummiList;
            }
            set
            {
                this.gummiList = value;
            }
        }

        private JalsaTia.Gummi.Assembly.Game.Gummis gummis;

        public JalsaTia.Gummi.Assembly.Game.Gummis Gummis
        {
            get { return gummis; }
            set { this.gummis = value; }
        }

        private JalsaTia.Gummi.Assembly.Game.Gauge.Units units;

        public JalsaTia.Gummi.Assembly.Game.Gauge.Units Units
        {
            get { return units; }
            set { this.units = value; }
        }

        private JalsaTia.Gummi.Assembly.Game.Gauge.Stars stars;

        public JalsaTia.Gummi.Assembly.Game.Gauge.Stars Stars
        {
            get { return stars; }
            set { this.stars = value; }
        }

        private JalsaTia.Gummi.Assembly.Game.Card.Card card;

        public JalsaTia.Gummi.Assembly.Game.Card.Card Card
        {
            get { return card; }
            set { this.card = value; }
        }

        private JalsaTia.Gummi.Assembly.Game.Description description;

        public JalsaTia.Gummi.Assembly.Game.Description Description
        {
            get { return description; }
            set { this.description = value; }
        }

        private JalsaTia.Gummi.Assembly.Game.BlockingMask blockingMask;

        public JalsaTia.Gummi.Assembly.Game.BlockingMask BlockingMask
        {
            get { return blockingMask; }
            set { this.blockingMask = value; }
        }

        private System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi> movingGummiList;

        /// <summary>
        /// Created on first read and has no setter, but BuildStage replaces the backing field with
        /// a new empty list at the start of each stage.
        /// </summary>
        public System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi> MovingGummiList
        {
            get
            {
                if (movingGummiList == null)
                {
                    movingGummiList = new System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi>();
                }
                return movingGummiList;
            }
        }

        /// <summary>
        /// 移動中リストに移動中グミを追加する
        /// </summary>
        /// <param name="gummi"></param>
        public void AddMovingGummi(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi gummi)
        {
            // 重複チェック
            if (!MovingGummiList.Exists(x => x == gummi))
            {
                // The existence check keeps each gummi in the list at most once, so IsMoving and
                // its Count reflect distinct gummis.
                MovingGummiList.Add(gummi);
            }
        }

        /// <summary>
        /// 移動中リストから移動中グミを削除する
        /// </summary>
        /// <param name="gummi"></param>
        public void RemoveMovingGummi(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi gummi)
        {
            if (IsMovingGummi(gummi))
            {
                MovingGummiList.Remove(gummi);
            }
        }

        /// <summary>
        /// 対象のグミが移動中リストに存在するか調べる
        /// </summary>
        /// <param name="gummi"></param>
        /// <returns></returns>
        public bool IsMovingGummi(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi gummi)
        {
            return MovingGummiList.Exists(x => x == gummi);
        }

        /// <summary>
        /// アニメーション中のグミがあるかどうかを調べる
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is moving; otherwise, <c>false</c>.
        /// </value>
        public bool IsMoving
        {
            // True while at least one gummi is still listed as moving; MoveComplete waits for this
            // to turn false before it checks for a clear.
            get { return MovingGummiList.Count > 0; }
        }

        /// <summary>
        /// [前提条件]
        /// ・呼び出し元にてUI系の要素表示が完了しているタイミングであること
        /// ・呼び出し元にてコンポーネントの有効化が完了しているタイミングであること
        /// ・Manager.SelectedPackageが更新されていること
        /// [コンポーネント]
        ///   Card
        ///   Description
        ///   Stars
        ///   Units
        ///   Gummis
        /// </summary>
        public void ShowStage()
        {
            // GA送信
            JalsaTia.Gummi.Library.FirebaseAnalytics.LogEventStart("gummi", "game", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id, Stage.Wave);

            // ステージデータに基づいて盤面を作る
            BuildStage();

            // ブロックマスク
            BlockingMask.Animator().SetTrigger("Reset");

            // BGM再生
            JalsaTia.Gummi.Assembly.Game.Root.Instance.PlayBGM();

            // チュートリアル中のみ特殊な挙動
            switch (Stage.Id)
            {
                // Stage Id 1 and Id 2 each start their own tutorial in place of the description;
                // any other Id calls Description.ShowAndHide.
                case 1:
                    JalsaTia.Gummi.Assembly.Game.Root.Instance.ShowTutorial_01();
                    break;
                case 2:
                    JalsaTia.Gummi.Assembly.Game.Root.Instance.ShowTutorial_02();
                    break;
                default:
                    Description.ShowAndHide();
                    break;
            }
        }

        /// <summary>
        /// 初回表示時に実行する挙動
        /// </summary>
        public void Reset()
        {
            // 移動数を初期化する
            MovesCount = 0;

            // 陳列されているグミリストを初期化する
            Stage.ResetGummiList();
        }

        /// <summary>
        /// リトライ時に実行する挙動
        /// </summary>
        public void Restart()
        {
            // Counts retries in this session; apart from the public setter, only Restart changes
            // it here.
            RetryCount++;

            // Reset runs first, so MovesCount is 0 and Stage's gummi list is back at its start
            // positions before ShowStage rebuilds the board.
            Reset();
            ShowStage();
        }

        /// <summary>
        /// 対象のグミが移動し終わった時に実行する挙動
        /// </summary>
        /// <param name="completeGummi"></param>
        public void MoveComplete(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi completeGummi)
        {
            // moveX and moveY become the cell in which the gummi has landed.
            int moveX;
            int moveY;

            // 対象のグミの移動予定地を算出する
            if (completeGummi.Adhesion.AdheringFloor != null)
            {
                // Resting on a floor means the bottom cell: X comes from the floor and Y is 0.
                moveX = completeGummi.Adhesion.AdheringFloor.X;
                moveY = 0;
            }
            else
            {
                // Otherwise the gummi sits on the first gummi it touches, and First throws if that
                // list is empty too. Example: landing on a gummi at X=2, Y=1 gives the target (2,
                // 2).
                var firstGummi = completeGummi.Adhesion.AdheringGummiList.First();
                moveX = firstGummi.ModelGummi.X;
                moveY = firstGummi.ModelGummi.Y + 1; // 今いるグミの上に乗るため、Y座標をインクリメント
            }

            // X must stay below COUNT_ROW (3) and Y below COUNT_COLUMN (4). Stacking on a gummi at
            // Y=3 gives moveY 4, so the gummi is rejected. The early return skips
            // RemoveMovingGummi, so the gummi stays in the moving list.
            if (moveY >= JalsaTia.Gummi.Model.Stage.COUNT_COLUMN   // 範囲超過
              || moveX >= JalsaTia.Gummi.Model.Stage.COUNT_ROW) // 範囲超過
            {
                completeGummi.Reject(moveX);
                return;
            }

            // Removal comes before the IsMoving check below, so the last gummi to land lets the
            // clear check run.
            RemoveMovingGummi(completeGummi); // 移動中リストから自身を削除

            // Only a change of cell counts as a move; landing back in the same cell leaves the
            // counters and gauges untouched.
            if (completeGummi.ModelGummi.X != moveX
                || completeGummi.ModelGummi.Y != moveY)
            {
                completeGummi.Moved(moveX, moveY);

                // Each real move adds one to MovesCount, hides one unit, and lets Stars decide
                // whether to hide a star.
                MovesCount++;
                Units.HideUnit();
                Stars.HideStarIfNeeded();
            }

            // 移動が終了したら正しい配置になっているかチェック
            if (!IsMoving && Stage.IsCorrectAll())
            {
                // When Root reports StopGame, the finished board is neither recorded nor shown as
                // a result.
                if (JalsaTia.Gummi.Assembly.Game.Root.Instance.StopGame)
                {
                    return;
                }

                UnityModule.Singleton<UnityModule.EventActivator>.Instance.Deactivate();

                // GA送信
                JalsaTia.Gummi.Library.FirebaseAnalytics.LogEventClear("gummi", "game", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id, Stage.Wave);

                // ゲーム情報をシリアライズ
                if (Stage.StarCount < Stars.StarCount)
                {
                    Stage.StarCount = Stars.StarCount;
                }
                // The session stage is marked cleared and its gummi list returns to the start
                // layout, so a later ShowStage begins from the start.
                Stage.Cleared = true;
                Stage.ResetGummiList();

                // Finds the selected pack in the persistent model by Id; First throws if no pack
                // has that Id.
                var packageModel = JalsaTia.Gummi.Model.Game.Instance.PackList
                    .First(i => i.Id == JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id);
                // Wave is 1-based, so wave 1 maps to StageList[0]. It keeps the best star count.
                var stageModel = packageModel.StageList[Stage.Wave - 1];
                // Stage.StarCount already holds the higher of the old and new counts, so the
                // persistent stage never loses stars here.
                stageModel.StarCount = Stage.StarCount;
                stageModel.Cleared = true;

                // Writes the whole Model.Game, including this stage's new values, to the cache
                // file.
                JalsaTia.Gummi.Model.Game.Instance.Save();

                // 全パッケージで遊べるようにする 
                if (Stage.Id == 2)
                {
                    // Clearing stage Id 2 sets the PlayerPrefs flag that CanPlayAllPackages reads.
                    SetCanPlayAllPackages();
                }

                // ぺかぺか演出についてのリセット
                GummiList.ForEach(gummi =>
                {
                    // Turns off every gummi's JellySprite before the result screen appears.
                    gummi.JellySprite.enabled = false;
                });

                // 結果画面の表示
                JalsaTia.Gummi.Assembly.Game.Root.Instance.ShowGameResult();
            }
        }

        /// <summary>
        /// グミのソートオーダーを再計算する
        /// </summary>
        public void CalculateSortingOrder()
        {
            // Moving gummis get the moving sort order and all others get the normal one, so the
            // result depends on MovingGummiList at the moment of the call.
            foreach (var gummi in GummiList)
            {
                // 移動中のグミは他のグミよりも手前に表示する
                if (IsMovingGummi(gummi))
                {
                    gummi.SetSortingOrderForMoving();
                    continue;
                }

                gummi.SetSortingOrder();
            }
        }

        /// <summary>
        /// ドラッグ可能かどうか
        /// </summary>
        /// <returns></returns>
        public bool IsDraggable(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi dragGummi)
        {
            // Every moving gummi must allow dragGummi. With no moving gummi, All returns true, so
            // dragging is always allowed while the board is still.
            return MovingGummiList.All(x => x.IsNextDraggable(dragGummi));
        }

        /// <summary>
        /// 全てのグミの剛体をキネマティックで設定する
        /// </summary>
        /// <param name="dragGummi">ドラッグされているグミ</param>
        public void ChangeKinematicAllGummi(JalsaTia.Gummi.Assembly.Game.Gummi.Gummi dragGummi = null)
        {
            // dragGummi defaults to null; each gummi's IsKinematical decides from it whether its
            // body is made kinematic or left under physics.
            foreach (var gummi in GummiList)
            {
                // ドラッグ中のグミ or ドラッグ中のグミの上位にいるグミは隣接するグミと干渉して動かせなくなるため、重力を切る
                if (gummi.IsKinematical(dragGummi))
                {
                    gummi.JellySprite.SetKinematic(true);
                    continue;
                }

                gummi.JellySprite.SetKinematic(false);
            }
        }

        /// <summary>
        /// 移動数を更新して、ステージを表示する
        /// </summary>
        private void BuildStage()
        {
            // Resets the move count and replaces the moving list, which drops any gummi left over
            // from an earlier play, before the components are built.
            MovesCount = 0;
            movingGummiList = new System.Collections.Generic.List<JalsaTia.Gummi.Assembly.Game.Gummi.Gummi>();

            Description.Build();
            Units.Build();
            Stars.Build();
            Card.Build();
            Gummis.Build();
        }

        /// <summary>
        /// 全パッケージで遊べるかどうかが記録されているキー
        /// </summary>
        private const string PREFS_KEY_CAN_PLAY_ALL_PACKAGES = "CanPlayAllPackages";

        /// <summary>
        /// 全パッケージで遊べるかどうか
        /// </summary>
        /// <returns></returns>
        public bool CanPlayAllPackages()
        {
            // Any non-empty stored string counts as unlocked; the empty default means the flag was
            // never set.
            return !string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString(PREFS_KEY_CAN_PLAY_ALL_PACKAGES, string.Empty));
        }

        /// <summary>
        /// 全パッケージで遊べるようにする
        /// </summary>
        public void SetCanPlayAllPackages()
        {
            // Stores "true" and saves PlayerPrefs at once, so the unlock persists across restarts.
            UnityEngine.PlayerPrefs.SetString(PREFS_KEY_CAN_PLAY_ALL_PACKAGES, "true");
            UnityEngine.PlayerPrefs.Save();
        }


        /// <summary>
        /// リトライした回数
        /// </summary>
        private int retryCount;

        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

    }
}
