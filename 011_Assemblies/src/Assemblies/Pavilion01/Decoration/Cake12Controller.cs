using System.Collections.Generic;
using UniRx;
using UnityEngine;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Decoration {
    /// <summary>
    /// 逆三角ケーキ
    /// </summary>
    public class Cake12Controller : AbstractDecorationController {

        #pragma warning disable 0108

        public Models.Pavilion01.Decoration.DCRCake12 model;
        public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
        public FingerNavigation fingerNavigation;

        private SampleBackground background;
        private SampleThumbnail thumbnail;
        private FixedSenderItem sideDeco;
        public List<ReceiverItem> decorations = null;
        public List<ReceiverItem> sideDecorations = null;

        /// <summary>
        /// Drop area for the hit-area handler: x from -600 to 600 and y from -800 to 200, in the
        /// same coordinates as the drag position.
        /// </summary>
        private Rect decorationHitArea {
            get { return new Rect (-600.0f, -800.0f, 1200.0f, 1000.0f); }
        }

        /// <summary>
        /// デコレーションの準備
        /// </summary>
        public override void PrepareDecoration () {
            model = new Models.Pavilion01.Decoration.DCRCake12 ();

            // Steps run in order. isFinishPrepare is set only after the sample and the sponge
            // exist, and before the guide voice starts.
            sequence.InitOrLoad ("perpareDecoration").Add (() => {
                // お見本の表示
                ShowDecorationSample ();
            }).Add (() => {
                // スポンジの表示
                ShowSponge ();
            }).Add (() => {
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
                // A fresh list means the later fade-in and fade-out act only on this stage's tray
                // and toppings.
                SynchronaizedAnimationComponents = new List<Base> ();

                SenderItemsBackground topDecorationItemsBackground = Container.instance.Instantiate<SenderItemsBackground> ();
                SynchronaizedAnimationComponents.Add (topDecorationItemsBackground);

                // 振りかけるデコレーションを生成する
                foreach (var item in model.topDecorationItems) {
                    SenderItem instance = Container.instance.Instantiate<SenderItem> ();
                    instance = SetupSpriteWithModelItem<SenderItem> (instance, item);
                    // Toppings of itemType 1 fill every matching spot in one drop. All other
                    // toppings fill one spot at a time.
                    if(item.itemType == 1) {
                        instance.DidDragDecorationItem = DecorateTopHitArea;
                    } else {
                        instance.DidDragDecorationItem = DecorateTop;
                    }
                    SynchronaizedAnimationComponents.Add (instance);
                }

                FadeInSynchronaizedAnimationComponents ();
            }).Add (() => {
                // 振りかけ先のゲームオブジェクトを生成する
                decorations = new List<ReceiverItem> ();
                foreach (var item in model.topDecorationItemMap) {
                    ReceiverItem instance = Container.instance.Instantiate<ReceiverItem> ();
                    instance = SetupSpriteWithModelItem<ReceiverItem> (instance, item);
                    instance.DidEnableDecoSprite = CheckEnableTopDecorations;
                    // Spots start disabled, because the completion check treats a disabled spot as
                    // not yet filled.
                    instance.Disable ();
                    decorations.Add (instance);
                }
            }).WaitForResult (() => {
                return isFinishTopDecorationPart;
            }).Add (() => {
                // 振りかけるデコのフェードアウト
                FadeOutSynchronaizedAnimationComponents ();
                // The list is cleared so the side stage builds its own list of fade targets.
                SynchronaizedAnimationComponents = null;

            }).Wait (2.0f).Add (() => {
                // 音声の再生
                ResourceLoader.instance.PlayVoice ("Pavilion01/Decoration/VO_guide_03");
            }).Add (() => {
                // 振りかけるデコレーションを生成する
                SynchronaizedAnimationComponents = new List<Base> ();

                SenderItemsBackground sideDecorationItemsBackground = Container.instance.Instantiate<SenderItemsBackground> ();
                SynchronaizedAnimationComponents.Add (sideDecorationItemsBackground);

                foreach (var item in model.sideDecorationItems) {
                    // sideDeco ends up holding only the last sash sender that was created.
                    sideDeco = Container.instance.Instantiate<FixedSenderItem> ();
                    sideDeco = SetupSpriteWithModelItem<FixedSenderItem> (sideDeco, item);
                    // The sash counts as dragged only after it moves 50 units to the right.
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
                // 振りかけるデコのフェードアウト
                FadeOutSynchronaizedAnimationComponents ();
                SynchronaizedAnimationComponents = null;
                // お見本表示のフェードアウト
                HideDcorationSample ();
            }).Wait (1.5f).Add (() => {
                // This is set 1.5 s after the sample starts hiding, so the controller reports done
                // last.
                isFinishDecoration = true;
            }).Run ();
        }

        /// <summary>
        /// デコレーション（ケーキ上面用）
        /// </summary>
        /// <param name="decorationItem">Decoration item.</param>
        /// <param name="position">Position.</param>
        void DecorateTop (SenderItem decorationItem, Vector2 position) {

            // This finds the nearest still-disabled spot with the same Identifier that lies
            // strictly within 200 units. For a drop at (0,0), a spot at (120,160) is exactly 200
            // away and is rejected, while one at (90,120) is 150 away and is taken. When two spots
            // are at the same distance, the first in the list wins.
            float xDistance = 0f, yDistance = 0f, totalDistance = 0f;
            float mostNearDistance = float.MaxValue;
            float limitDistance = 200f;

            ReceiverItem mostNearItem = null;

            foreach (ReceiverItem item in decorations) {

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

            // A drop that matches no spot is ignored silently, with no sound.
            if (mostNearItem != null) {
                mostNearItem.SuccessMoveFrom (position);
                ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        /// <summary>
        /// デコレーションをヒットエリア範囲ならまとめて振る（ケーキ上面用）
        /// </summary>
        /// <param name="decorationItem">Decoration item.</param>
        /// <param name="position">Position.</param>
        void DecorateTopHitArea (SenderItem decorationItem, Vector2 position) {

            // Drops outside decorationHitArea do nothing.
            if (decorationHitArea.Contains (position)) {

                List<ReceiverItem> tempTopDecorations = new List<ReceiverItem> ();

                // Every disabled spot with the topping's Identifier is collected, wherever it lies
                // inside the area.
                foreach (ReceiverItem item in decorations) {

                    if (item.state == ReceiverItem.State.Enable)
                        continue;
                    if (item.Identifier != decorationItem.Identifier)
                        continue;

                    tempTopDecorations.Add (item);
                }

                // The sound plays only when at least one spot was filled.
                if (tempTopDecorations.Count != 0) {

                    foreach (var item in tempTopDecorations) {
                        item.SuccessFadeIn ();
                    }

                    ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_plate_topping");
                }
            }
        }

        /// <summary>
        /// デコレーション（ケーキ側面用）
        /// </summary>
        /// <param name="fixedDecorationItem">Fixed decoration item.</param>
        void DecorateSash (FixedSenderItem fixedDecorationItem) {
            // Any sash drag marks the first side spot, whichever sender was dragged.
            sideDecorations [0].Success ();
            ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_sash_topping");
        }

        /// <summary>
        ///   デコレーション（上面用）の終了条件.
        /// </summary>
        /// <param name="sprite">Sprite</param>
        void CheckEnableTopDecorations (ReceiverItem sprite) {

            // The stage is done when no spot is still disabled. An empty list counts as done
            // straight away.
            bool isFinish = true;

            foreach (ReceiverItem item in decorations) {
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

            bool isFinish = true;
            foreach (ReceiverItem item in sideDecorations) {
                if (item.state == ReceiverItem.State.Disable)
                    isFinish = false;
            }

             if (isFinish) {
                isFinishSideDecorationPart = true;
            }
        }

        /// <summary>
        /// お手本を表示する
        /// </summary>
        void ShowDecorationSample () {

            background = Container.instance.Instantiate<SampleBackground> ();
            thumbnail = Container.instance.Instantiate<SampleThumbnail> ();
            // The thumbnail is parented under the background so the two stay together.
            thumbnail.transform.SetParent (background.transform);

            SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
        }

        /// <summary>
        /// お手本を非表示
        /// </summary>
        void HideDcorationSample () {
            // The sample is hidden only through alpha, so its objects remain in the scene.
            background.alpha = 0.0f;
            thumbnail.alpha = 0.0f;
        }

        /// <summary>
        /// スポンジを表示する
        /// </summary>
        void ShowSponge () {
            Sponge sponge = Instantiate<Sponge> ();
            SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
        }
    }
}
