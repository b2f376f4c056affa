using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using static Models.Pavilion01.Decoration.AbstractDecoration;
using Models.Pavilion01.Decoration;
using Models.Pavilion01;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Decoration
{
    /// <summary>
    /// Drives the prepare stage and a chained execute stage: two top rounds, a side sash round,
    /// then a free-placement top round, each gated on a finish flag.
    /// </summary>
    public class Cake22Controller : AbstractDecorationController
    {
        public Models.Pavilion01.Decoration.DCRCake22 model;
        public bool isFinishCreamPatternDecorationPart = false;
        public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
        public FingerNavigation fingerNavigation = null;
        SampleBackground background;
        FixedSenderItem sideDeco;
        SampleThumbnail thumbnail;
        public List<ReceiverItem> decorations;
        public List<ReceiverItem> sideDecorations;
        Rect decorationHitArea
        {
            get
            {
                return new Rect(-600, -800, 1200, 1000);
            }
        }
        public override void PrepareDecoration()
        {
            model = new Models.Pavilion01.Decoration.DCRCake22();
            sequence.InitOrLoad("perpareDecoration").Add(() => { ShowDecorationSample(); })
                                                    .Add(() => { ShowSponge(); })
                                                    .Add(() => { isFinishPrepare = true; })
                                                    .Add(() => { ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01"); })
                                                    .Run();
        }
        public override void ExecuteDecoration()
        {
            sequence.InitOrLoad("executeDecoration")
                    .Add(() =>
                    {
                        // 装飾と背景の表示
                        SynchronaizedAnimationComponents = new List<Base>();

                        var bg = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(bg);

                        foreach (var item in model.topDecorationItems1)
                        {
                            var decoration = Container.instance.Instantiate<SenderItem>();
                            decoration = this.SetupSpriteWithModelItem(decoration, item);
                            decoration.draggingImageName = item.draggingImage;
                            decoration.DidDragDecorationItem = DecorateTop;
                            SynchronaizedAnimationComponents.Add(decoration);
                        }
                        FadeInSynchronaizedAnimationComponents();
                    }).Add(() =>
                    {
                        // receiverItemの生成
                        decorations = new List<ReceiverItem>();
                        foreach (var downloadableItem in model.topDecorationItemMap1)
                        {
                            var hitArea = Container.instance.Instantiate<ReceiverItem>();
                            hitArea = this.SetupSpriteWithModelItem(hitArea, downloadableItem);
                            hitArea.DidEnableDecoSprite = CheckEnableTopDecorations;
                            // Receivers start disabled; filling each one enables it and triggers
                            // CheckEnableTopDecorations.
                            hitArea.Disable();
                            // The receivers are enlarged by 1.25 to match the sponge, which
                            // ShowSponge also scales by 1.25; position is scaled too so spots stay
                            // aligned on the larger cake.
                            hitArea.scale *= 1.25f;
                            hitArea.position *= 1.25f;
                            decorations.Add(hitArea);
                        }
                    }).WaitForResult(() => { return this.isFinishTopDecorationPart; }).Add(() =>
                    {
                        // フェードアウト
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        // Reset so the next round's WaitForResult does not pass at once.
                        isFinishTopDecorationPart = false;
                    })
                    .Add(() => { ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02"); }).Wait(2f)
                    .Add(() =>
                    {
                        // 装飾と背景の表示
                        SynchronaizedAnimationComponents = new List<Base>();

                        var bg = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(bg);

                        foreach (var item in model.topDecorationItems2)
                        {
                            var decoration = Container.instance.Instantiate<SenderItem>();
                            decoration = this.SetupSpriteWithModelItem(decoration, item);
                            decoration.draggingImageName = item.draggingImage;
                            decoration.DidDragDecorationItem = DecorateTop;
                            SynchronaizedAnimationComponents.Add(decoration);
                        }
                        FadeInSynchronaizedAnimationComponents();
                    }).Add(() =>
                    {
                        // receiverItemの生成
                        decorations = new List<ReceiverItem>();
                        foreach (var downloadableItem in model.topDecorationItemMap2)
                        {
                            var hitArea = Container.instance.Instantiate<ReceiverItem>();
                            hitArea = this.SetupSpriteWithModelItem(hitArea, downloadableItem);
                            hitArea.DidEnableDecoSprite = CheckEnableTopDecorations;
                            hitArea.Disable();
                            hitArea.scale *= 1.25f;
                            hitArea.position *= 1.25f;
                            decorations.Add(hitArea);
                        }
                    })
                    .WaitForResult(() => { return this.isFinishTopDecorationPart; })
                    .Add(() =>
                    {
                        // フェードアウト
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        HideDcorationSample();
                    })
                    .Add(() => { ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03"); }).Wait(2f)
                    //側面の表示
                    .Add(() =>
                    {
                        // 装飾と背景の表示
                        SynchronaizedAnimationComponents = new List<Base>();

                        var bg = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(bg);

                        foreach (var item in model.sideDecorationItems)
                        {
                            sideDeco = Container.instance.Instantiate<FixedSenderItem>();
                            sideDeco = this.SetupSpriteWithModelItem(sideDeco, item);
                            sideDeco.direction = FixedSenderItem.Direction.Up;
                            // The sash only triggers after an upward swipe of at least 50 units.
                            sideDeco.thresouldDragDistance = 50;
                            sideDeco.DidDragFixedDecorationItem = DecorateSash;
                            SynchronaizedAnimationComponents.Add(sideDeco);
                        }
                        FadeInSynchronaizedAnimationComponents();
                    }).Add(() =>
                    {
                        // receiverItemの生成
                        sideDecorations = new List<ReceiverItem>();
                        foreach (var downloadableItem in model.sideDecorationItemMap)
                        {
                            var hitArea = Container.instance.Instantiate<ReceiverItem>();
                            hitArea = this.SetupSpriteWithModelItem(hitArea, downloadableItem);
                            // Side receivers are scaled but not repositioned, unlike the top
                            // receivers.
                            hitArea.scale *= 1.25f;
                            hitArea.DidEnableDecoSprite = CheckEnableSideDecorations;
                            sideDecorations.Add(hitArea);
                        }
                    }).Wait(1.5f).WaitForResult(() => { return this.isFinishSideDecorationPart; })
                    .Add(() =>
                    {
                        // フェードアウト
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        HideDcorationSample();
                        // Reset before the next top round waits on the same flag; the previous
                        // round left it true.
                        isFinishTopDecorationPart = false;
                    })
                    .Add(() => { ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02"); }).Wait(2f)

                    .Add(() =>
                    {
                        // 装飾と背景の表示
                        SynchronaizedAnimationComponents = new List<Base>();

                        var bg = Container.instance.Instantiate<SenderItemsBackground>();
                        SynchronaizedAnimationComponents.Add(bg);

                        foreach (var item in model.topDecorationItems3)
                        {
                            var decoration = Container.instance.Instantiate<SenderItem>();
                            decoration = this.SetupSpriteWithModelItem(decoration, item);
                            // Senders and receivers in this round all use -1, so every topping
                            // fits every spot.
                            decoration.Identifier = -1;
                            decoration.draggingImageName = item.draggingImage;
                            decoration.DidDragDecorationItem = DecorateTop;
                            SynchronaizedAnimationComponents.Add(decoration);
                        }
                        FadeInSynchronaizedAnimationComponents();
                    }).Add(() =>
                    {
                        // receiverItemの生成
                        decorations = new List<ReceiverItem>();
                        foreach (var downloadableItem in model.topDecorationItemMap3)
                        {
                            var hitArea = Container.instance.Instantiate<ReceiverItem>();
                            hitArea = this.SetupSpriteWithModelItem(hitArea, downloadableItem);
                            hitArea.DidEnableDecoSprite = CheckEnableTopDecorations;
                            hitArea.Disable();
                            hitArea.Identifier = -1;
                            hitArea.scale *= 1.25f;
                            hitArea.position *= 1.25f;
                            decorations.Add(hitArea);
                        }
                    })
                    .WaitForResult(() => { return this.isFinishTopDecorationPart; })
                    .Add(() =>
                    {
                        // 装飾完了
                        foreach (var item in decorations)
                        {
                            Cake.instance.AddDecorationImages(item);
                        }

                        // フェードアウト
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                        HideDcorationSample();
                    }).Wait(1.5f)
                    .Add(() => { isFinishDecoration = true; })
                    .Run();
        }
        /// <summary>
        /// Snaps a dropped topping to the nearest receiver within 200 units that matches its
        /// Identifier or is a wildcard (-1). Example: drop at (100,0) with targets at (0,0) and
        /// (150,0) picks the one at (150,0), distance 50.
        /// </summary>
        void DecorateTop(SenderItem decorationItem, Vector2 position)
        {
            float tmpPositionX = 0;
            float tmpPositionY = 0;
            float distance = 0;
            float nearest = float.MaxValue;
            float thresouldDistance = 200f;
            ReceiverItem decoSprite = null;
            foreach (var sprite in decorations)
            {
                tmpPositionX = position.x - sprite.position.x;
                tmpPositionY = position.y - sprite.position.y;
                distance = Mathf.Sqrt(tmpPositionX * tmpPositionX + tmpPositionY * tmpPositionY);
                // A receiver with Identifier -1 accepts any item, so only non-wildcard receivers
                // are filtered by matching Identifier.
                if (sprite.Identifier != decorationItem.Identifier && sprite.Identifier != -1)
                {
                    continue;
                }
                // Filled wildcard receivers stay eligible, so a later drop can replace their
                // image; filled fixed receivers are skipped.
                if (sprite.state == ReceiverItem.State.Enable && sprite.Identifier != -1)
                {
                    continue;
                }

                if ((sprite.Identifier == decorationItem.Identifier || sprite.Identifier == -1) && distance < thresouldDistance && distance < nearest)
                {
                    nearest = distance;
                    decoSprite = sprite;
                }
            }
            if (decoSprite != null)
            {
                // A wildcard receiver takes the dropped item's image instead of its own, and is
                // not added to the cake here; it is added only when the last round completes.
                if (decoSprite.Identifier == -1)
                {
                    decoSprite.imageName = decorationItem.imageName;
                }
                else
                {
                    // Fixed receivers are committed to the cake as soon as they are filled, so the
                    // rounds' results stay on it after their fade-out.
                    Cake.instance.AddDecorationImages(decoSprite);
                }
                decoSprite.SuccessMoveFrom(position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        /// <summary>
        /// Called whenever a receiver enables; finishes the round once no receiver in the current
        /// list is still Disable.
        /// </summary>
        void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            bool perfect = true;
            foreach (var item in decorations)
            {
                if (item.state == ReceiverItem.State.Disable)
                {
                    perfect = false;
                }
            }
            // Rounds whose first receiver is not a wildcard finish at once; the wildcard round
            // instead waits for the child to press a next button, so placements can still be
            // changed. Assumes decorations is non-empty, or indexing throws.
            if (perfect && decorations[0].Identifier != -1)
            {
                isFinishTopDecorationPart = true;
            }
            else if(perfect)
            {
                // A new button is created on each call that finds all receivers filled, so
                // refilling a wildcard spot can add a further button.
                var nextButton = Container.instance.Instantiate<NextButton>();
                nextButton.DidPushNextButton = (button) => {
                    isFinishTopDecorationPart = true;
                    Destroy(button.gameObject);
                };
            }
        }

        void CheckEnableSideDecorations(ReceiverItem sprite)
        {
            bool perfect = true;
            foreach (var item in sideDecorations)
            {
                if (item.state == ReceiverItem.State.Disable)
                {
                    perfect = false;
                }
            }
            if (perfect)
            {
                isFinishSideDecorationPart = true;
            }
        }
        void ShowDecorationSample()
        {
            background = Container.instance.Instantiate<SampleBackground>();
            thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            thumbnail.transform.SetParent(background.transform);
            // Shrinks the sample picture so it sits inside its background.
            thumbnail.scale *= 0.85f;
            this.SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
        }
        /// <summary>
        /// Hides by alpha only; the objects stay in the scene.
        /// </summary>
        void HideDcorationSample()
        {
            background.alpha = 0f;
            thumbnail.alpha = 0f;
        }
        /// <summary>
        /// Any qualifying swipe fills the first side receiver and adds it to the cake;
        /// sideDecorations must hold at least one receiver.
        /// </summary>
        void DecorateSash(FixedSenderItem fixedDecorationItem)
        {
            sideDecorations[0].Success();
            Cake.instance.AddDecorationImages(sideDecorations[0]);
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }
        void ShowSponge()
        {
            var item = this.Instantiate<Sponge>();
            item.scale *= 1.25f;
            item = this.SetupSpriteWithModelItem(item, model.sponge);
        }
    }
}
