using System.Collections.Generic;
using UniRx;
using UnityEngine;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Decoration {
    /// <summary>
    /// 楕円ケーキ
    /// </summary>
    public class Cake14Controller : AbstractDecorationController {

        #pragma warning disable 0108

        public Models.Pavilion01.Decoration.DCRCake14 model;
        public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
        public FingerNavigation fingerNavigation;

        private SampleBackground background;
        private SampleThumbnail thumbnail;
        private FixedSenderItem sideDeco;
        public List<ReceiverItem> topCreamDecorations = null;
        public List<ReceiverItem> topChocolateAndSugarDecorations = null;
        public List<ReceiverItem> sideDecorations = null;
        public List<SenderItem> topChocolateAndSugarItems = null;

        /// <summary>
        /// Spans x -600 to 600 and y -800 to 200.
        /// </summary>
        private Rect decorationHitArea {
            get { return new Rect (-600.0f, -800.0f, 1200.0f, 1000.0f); }
        }

        /// <summary>
        /// デコレーションの準備
        /// </summary>
        public override void PrepareDecoration () {

            model = new Models.Pavilion01.Decoration.DCRCake14 ();

            // isFinishPrepare is set after the sample and the sponge exist, before the guide
            // voice.
            sequence.InitOrLoad ("perpareDecoration").Add (() => {
                //-- お見本の表示
                background = Container.instance.Instantiate<SampleBackground> ();
                thumbnail = Container.instance.Instantiate<SampleThumbnail> ();
                // The thumbnail is parented under the background so the two stay together.
                thumbnail.transform.SetParent (background.transform);
                SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
            }).Add (() => {
                // スポンジの表示
                Sponge sponge = Instantiate<Sponge> ();
                SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);

                isFinishPrepare = true;
            }).Add (() => {
                // 音声の再生
                ResourceLoader.instance.PlayVoice ("Pavilion01/Decoration/VO_guide_01");
            }).Run ();
        }

        /// <summary>
        /// デコレーションの実行
        /// </summary>
        public override void ExecuteDecoration () {
            sequence.InitOrLoad ("executeDecoration").Add (() => {
                // トップのクリーム用デコレーションを生成
                SynchronaizedAnimationComponents = new List<Base> ();

                SenderItemsBackground topCreamDecorationItemsBackground = Container.instance.Instantiate<SenderItemsBackground> ();
                SynchronaizedAnimationComponents.Add (topCreamDecorationItemsBackground);

                // 振りかけるデコレーションを生成する
                foreach (var item in model.topCreamDecorationItems) {
                    SenderItem instance = Container.instance.Instantiate<SenderItem> ();
                    instance = SetupSpriteWithModelItem<SenderItem> (instance, item);
                    // Every cream topping fills one spot per drop.
                    instance.DidDragDecorationItem = DecorateTop;
                    SynchronaizedAnimationComponents.Add (instance);
                }

                FadeInSynchronaizedAnimationComponents ();
            }).Add (() => {
                // 振りかけ先のゲームオブジェクトを生成する
                topCreamDecorations = new List<ReceiverItem> ();
                foreach (var item in model.topCreamDecorationItemMap) {
                    ReceiverItem instance = Container.instance.Instantiate<ReceiverItem> ();
                    instance = SetupSpriteWithModelItem<ReceiverItem> (instance, item);
                    instance.DidEnableDecoSprite = CheckEnableTopDecorations;
                    // Spots start disabled, because the completion check treats a disabled spot as
                    // unfilled.
                    instance.Disable ();
                    topCreamDecorations.Add (instance);
                }
            }).WaitForResult (() => {
                return isFinishTopDecorationPart;
            }).Add (() => {
                FadeOutSynchronaizedAnimationComponents ();
                // The list is cleared so the side stage gets its own fade list.
                SynchronaizedAnimationComponents = null;
            }).Wait (2.0f).Add (() => {
                ResourceLoader.instance.PlayVoice ("Pavilion01/Decoration/VO_guide_03");
            }).Add (() => {
                //-- 側面用デコレーションを生成
                SenderItemsBackground topDecorationItemsBackground = Container.instance.Instantiate<SenderItemsBackground> ();
                SynchronaizedAnimationComponents = new List<Base> ();
                SynchronaizedAnimationComponents.Add (topDecorationItemsBackground);

                foreach (var item in model.sideDecorationItems) {
                    // sideDeco keeps only the last sash sender that was created.
                    sideDeco = Container.instance.Instantiate<FixedSenderItem> ();
                    sideDeco = SetupSpriteWithModelItem<FixedSenderItem> (sideDeco, item);
                    // The sash fires after a 50-unit drag to the right.
                    sideDeco.direction = FixedSenderItem.Direction.Right;
                    sideDeco.thresouldDragDistance = 50.0f;
                    sideDeco.DidDragFixedDecorationItem = DecorateSash;
                    SynchronaizedAnimationComponents.Add (sideDeco);
                }
                FadeInSynchronaizedAnimationComponents ();
            }).Add (() => {
                // 振りかけ先のゲームオブジェクトを生成する
                sideDecorations = new List<ReceiverItem> ();
                foreach (var item in model.sideDecorationItemMap) {
                    ReceiverItem instance = Container.instance.Instantiate<ReceiverItem> ();
                    instance = SetupSpriteWithModelItem<ReceiverItem> (instance, item);
                    instance.DidEnableDecoSprite = CheckEnableSideDecorations;
                    sideDecorations.Add (instance);
                }
            }).Wait(1.5f).WaitForResult (() => {
                return isFinishSideDecorationPart;
            }).Add (() => {
                FadeOutSynchronaizedAnimationComponents ();
                // The sample is hidden only through alpha, so its objects remain.
                background.alpha = 0.0f;
                thumbnail.alpha = 0.0f;
            }).Wait (1.5f).Add (() => {
                // This is set 1.5 s after the final fade starts.
                isFinishDecoration = true;
            }).Run ();
        }

        /// <summary>
        /// デコレーション（ケーキ上面用）
        /// </summary>
        /// <param name="decorationItem">Decoration item.</param>
        /// <param name="position">Position.</param>
        void DecorateTop (SenderItem decorationItem, Vector2 position) {

            // This chooses the nearest disabled spot with the same Identifier that is strictly
            // within 200 units. From (0,0), a spot at (90,120), 150 away, qualifies, while one at
            // (120,160), exactly 200 away, does not. The first spot wins a tie.
            float xDistance = 0f, yDistance = 0f, totalDistance = 0f;
            float mostNearDistance = float.MaxValue;
            float limitDistance = 200f;

            ReceiverItem mostNearItem = null;

            foreach (ReceiverItem item in topCreamDecorations) {

                xDistance = position.x - item.position.x;
                yDistance = position.y - item.position.y;
                totalDistance = Mathf.Sqrt (xDistance * xDistance + yDistance * yDistance);

                if (item.Identifier != decorationItem.Identifier)
                    continue;
                if (item.state == ReceiverItem.State.Enable)
                    continue;

                if (item.Identifier == decorationItem.Identifier && totalDistance < limitDistance && totalDistance < mostNearDistance) {
                    mostNearDistance = totalDistance;
                    mostNearItem = item;
                }
            }

            // A drop with no matching spot in range is ignored without sound.
            if (mostNearItem != null) {
                mostNearItem.SuccessMoveFrom (position);
                ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        /// <summary>
        /// デコレーション（ケーキ側面用）
        /// </summary>
        /// <param name="fixedDecorationItem">Fixed decoration item.</param>
        void DecorateSash (FixedSenderItem fixedDecorationItem) {
            // Any sash drag marks the first side spot.
            sideDecorations [0].Success ();
            ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_sash_topping");
        }

        /// <summary>
        ///   デコレーション（上面用）の終了条件.
        /// </summary>
        /// <param name="sprite">Sprite</param>
        void CheckEnableTopDecorations (ReceiverItem sprite) {

            // Done once no cream spot is disabled. An empty list finishes at once.
            bool isFinish = true;

            foreach (ReceiverItem item in topCreamDecorations) {
                if (item.state == ReceiverItem.State.Disable)
                    isFinish = false;
            }

            if (isFinish) {
                isFinishTopDecorationPart = true;
            }
        }

        /// <summary>
        ///   デコレーション（側面用）の終了条件.
        /// </summary>
        /// <param name="sprite">Sprite</param>
        void CheckEnableSideDecorations (ReceiverItem sprite) {

            // Done once no side spot is disabled. An empty list finishes at once.
            bool isFinish = true;
            foreach (ReceiverItem item in sideDecorations) {
                if (item.state == ReceiverItem.State.Disable)
                    isFinish = false;
            }

             if (isFinish) {
                isFinishSideDecorationPart = true;
            }
        }
    }
}
