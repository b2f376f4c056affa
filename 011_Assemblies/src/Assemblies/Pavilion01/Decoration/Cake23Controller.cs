using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using static Models.Pavilion01.Decoration.AbstractDecoration;
using Models.Pavilion01.Decoration;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Decoration
{
    /// <summary>
    /// Same two top rounds and sash round as the other cake, without the wildcard round; receivers
    /// keep their model scale and position.
    /// </summary>
    public class Cake23Controller : AbstractDecorationController
    {
        public Models.Pavilion01.Decoration.DCRCake23 model;

        SampleBackground background;

        SampleThumbnail thumbnail;
        public List<ReceiverItem> decorations;
        FixedSenderItem sideDeco;
        public bool isFinishCreamPatternDecorationPart = false;
        public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
        public List<ReceiverItem> sideDecorations;

        public FingerNavigation fingerNavigation = null;

        Rect decorationHitArea
        {
            get
            {
                return new Rect(-600, -800, 1200, 1000);
            }
        }

        public override void PrepareDecoration()
        {
            model = new Models.Pavilion01.Decoration.DCRCake23();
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
                        hitArea.Disable();
                        decorations.Add(hitArea);
                    }
                }).WaitForResult(() => { return this.isFinishTopDecorationPart; }).Add(() =>
                {
                    // フェードアウト
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                    // Reset so the second top round waits for its own completion.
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
                        decorations.Add(hitArea);
                    }
                })
                .WaitForResult(() => { return this.isFinishTopDecorationPart; })
                .Add(() =>
                {
                    // フェードアウト
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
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
                })
                .Wait(1.5f)
                .Add(() => { isFinishDecoration = true; })
                .Run();
        }

        /// <summary>
        /// Snaps a dropped topping to the nearest unfilled receiver with the same Identifier within
        /// 200 units.
        /// </summary>
        void DecorateTop(SenderItem decorationItem, Vector2 _position)
        {
            float tmpPositionX = 0;
            float tmpPositionY = 0;
            float distance = 0;
            float nearest = float.MaxValue;
            float thresouldDistance = 200f;
            ReceiverItem decoSprite = null;
            foreach (var sprite in decorations)
            {
                tmpPositionX = _position.x - sprite.position.x;
                tmpPositionY = _position.y - sprite.position.y;
                distance = Mathf.Sqrt(tmpPositionX * tmpPositionX + tmpPositionY * tmpPositionY);
                if (sprite.Identifier != decorationItem.Identifier)
                {
                    continue;
                }
                if (sprite.state == ReceiverItem.State.Enable)
                {
                    continue;
                }
                if (sprite.Identifier == decorationItem.Identifier && distance < thresouldDistance && distance < nearest)
                {
                    nearest = distance;
                    decoSprite = sprite;
                }
            }
            if (decoSprite != null)
            {
                decoSprite.SuccessMoveFrom(_position);
                // Identifier 0 also fills one extra unfilled receiver whose Index is 99; the last
                // such receiver in the list is chosen.
                if (decorationItem.Identifier == 0)
                {
                    foreach (var sprite in decorations)
                    {
                        if (sprite.state == ReceiverItem.State.Enable)
                        {
                            continue;
                        }
                        if (sprite.Index != 99)
                        {
                            continue;
                        }
                        // If no unfilled Index 99 receiver remains, decoSprite stays the receiver
                        // just filled and the call below repeats on it.
                        decoSprite = sprite;
                    }
                    decoSprite.SuccessMoveFrom(_position);
                }
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        /// <summary>
        /// Fades in the last unfilled receiver matching the tapped item's Identifier; does nothing
        /// when none remains.
        /// </summary>
        void DecorateCreamPattern(FixedSenderItem docorationItem)
        {
            ReceiverItem decoSprite = null;
            foreach (var sprite in decorations)
            {
                if (sprite.state == ReceiverItem.State.Enable)
                {
                    continue;
                }
                if (sprite.Identifier != docorationItem.Identifier)
                {
                    continue;
                }
                decoSprite = sprite;
            }
            if (decoSprite == null)
            {
                return;
            }
            decoSprite.SuccessFadeIn();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
        }

        /// <summary>
        /// Unlike the other cake, the sash is not added to Cake here and no final step adds it.
        /// </summary>
        void DecorateSash(FixedSenderItem fixedDecorationItem)
        {
            sideDecorations[0].Success();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }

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
            // Finishes on every full-list check, with no next button.
            if (perfect)
            {
                isFinishTopDecorationPart = true;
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
            this.SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
            thumbnail.scale *= 0.85f;
        }

        void HideDcorationSample()
        {
            background.alpha = 0f;
            thumbnail.alpha = 0f;
        }
        /// <summary>
        /// Builds a hidden single-tap sender that fires DecorateCreamPattern when the finger is
        /// lifted.
        /// </summary>
        FixedSenderItem SetupCreamPatternDecoration(AbstractSenderItem item)
        {
            FixedSenderItem decoration;
            decoration = Container.instance.Instantiate<FixedSenderItem>();
            decoration = this.SetupSpriteWithModelItem(decoration, item);
            decoration.direction = FixedSenderItem.Direction.SingleTap;
            // Starts invisible.
            decoration.alpha = 0f;
            decoration.DidFingerUpDecorationItem = DecorateCreamPattern;
            return decoration;
        }
        void ShowSponge()
        {
            var item = this.Instantiate<Sponge>();
            item = this.SetupSpriteWithModelItem(item, model.sponge);
        }
    }

}
