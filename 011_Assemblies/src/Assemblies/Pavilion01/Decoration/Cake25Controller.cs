/*
 * Runs a cake-decorating activity in two phases. PrepareDecoration creates the model, shows the
 * sample picture and the sponge, raises isFinishPrepare and plays the first guide voice.
 * ExecuteDecoration chains two top stages and then a side stage. Each stage puts a background and
 * draggable senders in SynchronaizedAnimationComponents, builds receiver slots from the model, and
 * waits on a finish flag. Dragged senders call DecorateTop or DecorateSash, and the slots call a
 * CheckEnable method, which scans its list and raises the flag when no slot is still Disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Assemblies.Core;
using Rect = UnityEngine.Rect;

namespace Assemblies.Pavilion01.Decoration
{
    public class Cake25Controller : Assemblies.Pavilion01.Decoration.AbstractDecorationController
    {
        /// <summary>
        /// Replaced in PrepareDecoration; the stages read their item lists, sample thumbnail and
        /// sponge from it, so PrepareDecoration must come before ExecuteDecoration.
        /// </summary>
        public Models.Pavilion01.Decoration.DCRCake25 model;

        public bool isFinishCreamPatternDecorationPart;
        /// <summary>
        /// Raised by CheckEnableTopDecorations and polled by both top-stage waits; the sequence
        /// resets it between them.
        /// </summary>
        public bool isFinishTopDecorationPart;
        /// <summary>
        /// Raised by CheckEnableSideDecorations; the side stage waits on it before hiding the
        /// sample and setting isFinishDecoration.
        /// </summary>
        public bool isFinishSideDecorationPart;

        public Assemblies.Pavilion01.Decoration.FingerNavigation fingerNavigation;

        /// <summary>
        /// With x, y, width and height as given, the area covers x from -600 to 600 and y from -800
        /// to 200.
        /// </summary>
        private Rect decorationHitArea {
            get {
                return new Rect(-600.0f, -800.0f, 1200.0f, 1000.0f);
            }
        } 
        
        private SampleBackground background;   // サンプル（背景）
        private SampleThumbnail thumbnail;     // サンプル（サムネイル）

        /// <summary>
        /// Reassigned on each pass of the side-stage loop, so it ends up holding the last
        /// FixedSenderItem created.
        /// </summary>
        private FixedSenderItem sideDeco;

        /// <summary>
        /// Receiver slots of the running top stage; rebuilt when each top stage starts and read by
        /// DecorateTop, DecorateCreamPattern and CheckEnableTopDecorations.
        /// </summary>
        public List<ReceiverItem> decorations;
        /// <summary>
        /// Receiver slots of the side stage; DecorateSash only completes index 0.
        /// </summary>
        public List<ReceiverItem> sideDecorations;

        public override void PrepareDecoration()
        {
            // A new model on each call; a second call drops the lists of the first.
            this.model = new Models.Pavilion01.Decoration.DCRCake25();

            // The steps are chained under this key and started by Run; isFinishPrepare goes up in
            // the step before the guide voice.
            sequence.InitOrLoad("perpareDecoration")
                    .Add(() => {
                        ShowDecorationSample(); // 赤いサンプルビュー
                    })
                    .Add(() => {
                        ShowSponge();
                    })
                    .Add(() => {
                        this.isFinishPrepare = true;
                    })
                    .Add(() => {
                        ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
                    })
                    .Run();
        }
        
        public override void ExecuteDecoration()
        {   
            // Every stage follows the same shape: background and senders, then receivers, a wait
            // on a flag, and finally a fade-out with the list released.
            sequence.InitOrLoad("executeDecoration")
                    
                    /////////////////////////////////////////////
                    //
                    // トップデコ１：ホイップクリームの上に木の実を乗せる
                    //
                    /////////////////////////////////////////////
                    
                    // SenderItemの設定
                    .Add(() => {
                        // A fresh list per stage, holding the background first and then one sender
                        // per model item, so they fade as one group.
                        SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                        var background = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(background);

                        foreach(var modelItem in this.model.topDecorationItems1) {
                            var senderItem = Container.instance.Instantiate<SenderItem>();
                            senderItem = SetupSpriteWithModelItem(senderItem, modelItem);
                            // Dropping this sender passes it and the drop point to DecorateTop.
                            senderItem.DidDragDecorationItem = this.DecorateTop;
                            SynchronaizedAnimationComponents.Add(senderItem);
                        }

                        FadeInSynchronaizedAnimationComponents();
                    })
                    // ReceiverItemの設定
                    .Add(() => {
                        // Replaced, not extended, so earlier slots drop out of every later check.
                        decorations = new List<ReceiverItem>();
                        foreach(var modelItemMap in model.topDecorationItemMap1) {
                            var reciverItem = Container.instance.Instantiate<ReceiverItem>();                         
                            reciverItem = SetupSpriteWithModelItem(reciverItem, modelItemMap);
                            // Each slot reports through CheckEnableTopDecorations, which rescans
                            // the whole list rather than counting calls.
                            reciverItem.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                            // Slots begin Disabled, and any slot still Disabled keeps the stage
                            // open in CheckEnableTopDecorations.
                            reciverItem.Disable();

                            // The slot whose Index is 99 is drawn 10% larger; a scale of 1.0
                            // becomes 1.1.
                            if (reciverItem.Index == 99)
                            {
                                reciverItem.scale *= 1.1f;
                            }
                            decorations.Add(reciverItem);
                        }                       
                    })
                    // チェック
                    .WaitForResult(() => isFinishTopDecorationPart)

                    .Add(() => {
                        // Runs after CheckEnableTopDecorations has raised the flag; the group
                        // fades out and the list is released.
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        // The second top stage polls this same flag, so it is cleared here;
                        // otherwise that wait would pass before any second-stage slot was filled.
                        this.isFinishTopDecorationPart = false;
                    })
                    // 音声の再生
                    .Add(() => {
                        ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02");
                    })
                    .Wait(2.0f)
                    
                    /////////////////////////////////////////////
                    //
                    // トップデコ２：シロップに色粉をふる
                    //
                    /////////////////////////////////////////////

                    // SenderItemの設定
                    .Add(() => {
                        // The second top stage builds senders from topDecorationItems2 and still
                        // routes drops to DecorateTop.
                        SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                        var background = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(background);

                        foreach(var modelItem in this.model.topDecorationItems2) {
                            var senderItem = Container.instance.Instantiate<SenderItem>();
                            senderItem = SetupSpriteWithModelItem(senderItem, modelItem);
                            senderItem.DidDragDecorationItem = this.DecorateTop;
                            SynchronaizedAnimationComponents.Add(senderItem);
                        }

                        FadeInSynchronaizedAnimationComponents();
                    })
                    // ReceiverItemの設定
                    .Add(() => {
                        // Replacing the list means drops are matched only against second-stage
                        // slots from here on.
                        decorations = new List<ReceiverItem>();
                        foreach(var modelItemMap in model.topDecorationItemMap2) {
                            var reciverItem = Container.instance.Instantiate<ReceiverItem>();                         
                            reciverItem = SetupSpriteWithModelItem(reciverItem, modelItemMap);
                            reciverItem.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                            reciverItem.Disable();
                            decorations.Add(reciverItem);
                        }                       
                    })
                    // チェック
                    .WaitForResult(() => isFinishTopDecorationPart)

                    // アニメーションの終了処理
                    .Add(() => {
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                    })
                    // 音声の再生
                    .Add(() => {
                        ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03");
                    })
                    .Wait(2.0f)

                    /////////////////////////////////////////////
                    //
                    // サイドデコ：サイドにリボンを巻く
                    //
                    /////////////////////////////////////////////
                    
                    // SenderItemの設定
                    .Add(() => {
                        SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                        var background = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(background);

                        foreach(var modelItem in this.model.sideDecorationItems) {
                            // Overwritten on each pass; with several side items, sideDeco keeps
                            // only the last.
                            sideDeco = Container.instance.Instantiate<FixedSenderItem>();
                            sideDeco = SetupSpriteWithModelItem(sideDeco, modelItem);
                            // The drag must head toward the upper left and cover 50 units before
                            // DecorateSash is called.
                            sideDeco.direction = FixedSenderItem.Direction.LeftUpper;
                            sideDeco.thresouldDragDistance = 50.0f;
                            sideDeco.DidDragFixedDecorationItem = this.DecorateSash;
                            SynchronaizedAnimationComponents.Add(sideDeco);
                        }

                        FadeInSynchronaizedAnimationComponents();
                    })
                    // ReceiverItemの設定
                    .Add(() => {
                        sideDecorations = new List<ReceiverItem>();
                        // These slots are not set to Disabled, unlike the top-stage slots; they
                        // report through CheckEnableSideDecorations.
                        foreach(var modelItemMap in model.sideDecorationItemMap) {
                            var reciverItem = Container.instance.Instantiate<ReceiverItem>();                         
                            reciverItem = SetupSpriteWithModelItem(reciverItem, modelItemMap);
                            reciverItem.DidEnableDecoSprite = this.CheckEnableSideDecorations;
                            sideDecorations.Add(reciverItem);
                        }                       
                    })
                    .Wait(1.5f)
                    // チェック
                    .WaitForResult(() => isFinishSideDecorationPart)

                    .Add(() => {
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        // The sample disappears only here, with its alpha set to zero.
                        this.HideDcorationSample();
                    })

                    .Wait(1.5f)

                    // 終了
                    .Add(() => {
                        // Raised after the side stage plus one more 1.5-second wait.
                        this.isFinishDecoration = true;
                    })
                    .Run();
        }
        
        /// <summary>
        /// ホイップをデコレーションする処理
        /// </summary>
        /// <param name="decorationItem">ホイップクリーム</param>
        /// <param name="position">装飾する位置</param>
        private void DecorateTop(SenderItem decorationItem, Vector2 position)
        {
            // ホイップクリームを装飾する位置のモデル（リソース）
            float x = 0.0f;
            float y = 0.0f;
            float distance = 0.0f;
            // float.MaxValue lets the first qualifying slot win; on equal distances, the strict
            // comparison keeps the earlier slot.
            float dividingDistance = float.MaxValue;
            // Slots 200 units or more from the drop point are never picked.
            float enableDistance = 200.0f;
            ReceiverItem decorationPositionItem = null;

            foreach (var item in decorations) {
                // Straight-line distance from the drop point; a drop at (0,50) and a slot at (0,0)
                // give 50.
                x = (position.x - item.position.x);
                y = (position.y - item.position.y);
                distance = Mathf.Sqrt(x * x + y * y);

                // A slot qualifies only if its Identifier equals the dragged sender's.
                if (item.Identifier != decorationItem.Identifier) {
                    continue;
                }

                // Slots already in the Enable state are passed over.
                if (item.state == ReceiverItem.State.Enable) {
                    continue;
                }

                // Picks the nearest free matching slot within range. From a drop at (100,0), slots
                // at (0,0) and (150,0) lie 100 and 50 away, so (150,0) is chosen; a slot at
                // (350,0) is 250 away and is rejected.
                if (item.Identifier == decorationItem.Identifier
                    && distance < enableDistance
                    && distance < dividingDistance) {
                    dividingDistance = distance;
                    decorationPositionItem = item;
                }                
            }
            // If no slot qualified, the drop has no effect and no sound plays.
            if (decorationPositionItem != null) {
                decorationPositionItem.SuccessMoveFrom(position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        /// <summary>
        /// クリームを絞る処理
        /// </summary>
        /// <param name="docorationItem">クリーム</param>
        private void DecorateCreamPattern(FixedSenderItem docorationItem) {
            // ホイップクリームを装飾する位置のモデル（リソース）
            ReceiverItem decorationPositionItem = null;
             
            // There is no distance test, and each match replaces the previous one, so the last
            // free matching slot in list order wins; with matches at indices 0 and 2, index 2 is
            // chosen.
            foreach (ReceiverItem item in decorations) {
                if (item.state == ReceiverItem.State.Enable) {
                    continue;
                }

                if (item.Identifier != docorationItem.Identifier) {
                    continue;
                }

                decorationPositionItem = item;
            }
            
            // Without a free matching slot, neither the fade-in nor the sound happens.
            if (decorationPositionItem == null) {
                return;
            }

            decorationPositionItem.SuccessFadeIn();

            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
        }

        /// <summary>
        /// リボンを巻く処理
        /// </summary>
        /// <param name="fixedDecorationItem">リボン</param>
        private void DecorateSash(FixedSenderItem fixedDecorationItem) {
            // Always completes the first side slot, whichever side sender was dragged; an empty
            // list makes the indexer throw ArgumentOutOfRangeException.
            this.sideDecorations[0].Success();

            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }

        /// <summary>
        /// Ignores the slot passed in and rescans all of decorations. An empty list raises the flag
        /// immediately. This method never sets the flag back to false.
        /// </summary>
        private void CheckEnableTopDecorations(ReceiverItem sprite) {
            bool isFinishPuting = true;
            foreach (ReceiverItem item in decorations) {
                if (item.state == ReceiverItem.State.Disable) {
                    isFinishPuting = false;
                }
            }
            if (isFinishPuting) {
                this.isFinishTopDecorationPart = true;
            }
        }

        /// <summary>
        /// The side-stage counterpart of the top check, scanning sideDecorations; an empty list
        /// also raises the flag at once.
        /// </summary>
        private void CheckEnableSideDecorations(ReceiverItem sprite) {
            bool isFinishPuting = true;
            foreach (ReceiverItem item in this.sideDecorations) {
                if (item.state == ReceiverItem.State.Disable) {
                    isFinishPuting = false;       
                }
            }
            if (isFinishPuting) {
                this.isFinishSideDecorationPart = true;
            }
        }
        
        private void ShowDecorationSample()
        {
            this.background = Container.instance.Instantiate<SampleBackground>();
            this.thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            // With the thumbnail parented to the background, it follows the background's
            // transform.
            this.thumbnail.transform.SetParent(background.transform);
            this.SetupSpriteWithModelItem<SampleThumbnail>(this.thumbnail, this.model.sampleThumbnail);
            // Shrunk after setup to 85%; a scale of 1.0 becomes 0.85.
            this.thumbnail.scale *= 0.85f;
        }

        private void HideDcorationSample() {
            // Needs ShowDecorationSample to have run first, or background is null; the objects
            // become invisible but are not removed.
            this.background.alpha = 0f;
            this.thumbnail.alpha = 0f;
        }

        /// <summary>
        /// Builds a single-tap sender that starts fully transparent and calls DecorateCreamPattern
        /// when the finger is lifted.
        /// </summary>
        private FixedSenderItem SetupCreamPatternDecoration(Models.Pavilion01.Decoration.AbstractDecoration.AbstractSenderItem item) {
            var result = Container.instance.Instantiate<FixedSenderItem>();
            result = this.SetupSpriteWithModelItem(result, item);
            result.direction = FixedSenderItem.Direction.SingleTap;
            result.alpha = 0f;
            result.DidFingerUpDecorationItem = this.DecorateCreamPattern;

            return result;
        }

        private void ShowSponge()
        {
            // Created through this controller's own Instantiate instead of Container.instance,
            // then set up from model.sponge.
            var sponge = this.Instantiate<Assemblies.Pavilion01.Decoration.Sponge>();
            this.SetupSpriteWithModelItem<Sponge>(sponge, this.model.sponge);
        }
    }
}
