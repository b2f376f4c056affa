/*
 * Runs one cake decoration round as two ordered phases on a chained sequence. PrepareDecoration
 * builds the model, shows the sample picture and the sponge, then raises isFinishPrepare.
 * ExecuteDecoration shows draggable top toppings with their disabled target spots and waits until
 * every top spot is enabled. It then swaps to a sash sender with its side spots, waits again,
 * hides the sample and raises isFinishDecoration. The drag callbacks DecorateTop and DecorateSash
 * enable spots, and each spot's enable callback rescans its list and sets the flag that the next
 * gate reads.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Libraries;
using Models.Pavilion01.Decoration;
using Assemblies.Common.Dialog;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion01.Decoration {
    public class Cake08Controller : AbstractDecorationController {
        public DCRCake08 model;
        /// <summary>
        /// Set by CheckEnableTopDecorations once no top receiver is still disabled, and read by the
        /// first WaitForResult gate in ExecuteDecoration; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool isFinishTopDecorationPart;
        /// <summary>
        /// Same role for the side phase: set by CheckEnableSideDecorations and read by the second
        /// gate.
        /// </summary>
        public bool isFinishSideDecorationPart;
        public FingerNavigation fingerNavigation;

        SampleBackground background;
        SampleThumbnail thumbnail;
        /// <summary>
        /// Reassigned for each side item, so after the loop it holds only the last sash sender
        /// created.
        /// </summary>
        FixedSenderItem sideDeco;

        /// <summary>
        /// Target spots for the top toppings; DecorateTop searches this list and
        /// CheckEnableTopDecorations scans it, so it must be filled before either of them runs.
        /// </summary>
        public List<ReceiverItem> decorations;
        public List<ReceiverItem> sideDecorations;
  
        #region abstruct methods

        public override void PrepareDecoration () {
            // A fresh model on each call supplies the sprite data for every Setup call in both
            // methods.
            model = new DCRCake08();
            sequence.InitOrLoad("perpareDecoration")
                .Add(() => { 
                ShowDecorationSample();
                })
                    .Add(() => { 
                    ShowSponge();
                })
                        .Add(() => { 
                    // The flag is raised after the sample and the sponge are created, before the
                    // guide voice step.
                    isFinishPrepare = true;
                })
                .Add(() => { 
                    ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
                })
                    .Run();
        }

        public override void ExecuteDecoration () {
            sequence.InitOrLoad("executeDecoration")
                .Add(() => { 
                    // Senders go into a fresh shared list so that the fade-in and fade-out act on
                    // this phase's items together with their tray background.
                    SynchronaizedAnimationComponents = new List<Base>();

                    SenderItemsBackground itemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(itemsBackground);

                    foreach (DCRCake08.Item item in model.topDecorationItems) {
                        SenderItem decorationItem = Container.instance.Instantiate<SenderItem>();

                        decorationItem = SetupSpriteWithModelItem(decorationItem, item);
                        // Each drop of this sender reports its identifier and release point to
                        // DecorateTop.
                        decorationItem.DidDragDecorationItem = DecorateTop;

                        SynchronaizedAnimationComponents.Add(decorationItem);
                    }

                    FadeInSynchronaizedAnimationComponents();
                })
                .Add(() => {
                    decorations = new List<ReceiverItem>();
                    
                    foreach (DCRCake08.ItemMap item in model.topDecorationItemMap) {
                        ReceiverItem decoration = Container.instance.Instantiate<ReceiverItem>();
                        
                        decoration = SetupSpriteWithModelItem(decoration, item);
                        // Receivers start disabled; enabling one after a matching drop calls
                        // CheckEnableTopDecorations, which is what eventually opens the next gate.
                        decoration.DidEnableDecoSprite = CheckEnableTopDecorations;
                        decoration.Disable();

                        decorations.Add(decoration);
                    }
                })
                .WaitForResult(() => {
                    return isFinishTopDecorationPart;
                })
                    .Add(() => { 
                    // The fade runs while the field still holds the top senders; the field is then
                    // cleared so the side phase builds its own list.
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                })
                        .Wait(2.0f)
                        .Add(() => { 
                            ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03");
                })
                .Add(() => { 
                    SynchronaizedAnimationComponents = new List<Base>();

                    SenderItemsBackground itemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(itemsBackground);

                    foreach (DCRCake08.Item item in model.sideDecorationItems) {
                        sideDeco = Container.instance.Instantiate<FixedSenderItem>();

                        sideDeco = SetupSpriteWithModelItem(sideDeco, item);
                        sideDeco.direction = FixedSenderItem.Direction.Right;
                        // The sash is limited to rightward drags, with 50 passed as its drag
                        // threshold, and it reports to DecorateSash.
                        sideDeco.thresouldDragDistance = 50.0f;
                        sideDeco.DidDragFixedDecorationItem = DecorateSash;

                        SynchronaizedAnimationComponents.Add(sideDeco);
                    }

                    FadeInSynchronaizedAnimationComponents();
                })
                .Add(() => {
                    sideDecorations = new List<ReceiverItem>();
                    
                    foreach (DCRCake08.ItemMap item in model.sideDecorationItemMap) {
                        ReceiverItem decoration = Container.instance.Instantiate<ReceiverItem>();
                        
                        decoration = SetupSpriteWithModelItem(decoration, item);
                        // Unlike the top receivers, these are not disabled before being added;
                        // their enable callback is CheckEnableSideDecorations.
                        decoration.DidEnableDecoSprite = CheckEnableSideDecorations;

                        sideDecorations.Add(decoration);
                    }
                })
                    .Wait(1.5f)
                .WaitForResult(() => {
                    return isFinishSideDecorationPart;
                })
                    .Add(() => { 
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                    
	                // The sample panel is hidden only by setting alpha to zero, so its objects
	                // stay in the scene.
	                HideDcorationSample();
                })
                    .Wait(1.5f)
                .Add(() => {
                    isFinishDecoration = true;
                })
                    .Run();
        }

        /// <summary>
        /// Finds the target spot for a dropped topping. Among receivers with the same Identifier
        /// that are not yet enabled, it keeps the one nearest the release point, and only if that
        /// distance is under 200. For example, a release at (100, 0) with matching free receivers
        /// at (0, 0) and (300, 0) gives distances 100 and 200; only the first qualifies, because
        /// 200 is not below the threshold.
        /// </summary>
        void DecorateTop(SenderItem decorationItem, Vector2 position) {
            float dx = 0.0f;
            float dy = 0.0f;
            float distance = 0.0f;
            float minDistance = float.MaxValue;
            float thresouldDistance = 200.0f;
            ReceiverItem  nearDecoration = null;

            foreach (ReceiverItem decoration in decorations) {
                dx = position.x - decoration.position.x;
                dy = position.y - decoration.position.y;
                distance = Mathf.Sqrt(dx * dx + dy * dy);

                if (decoration.Identifier != decorationItem.Identifier) {
                    continue;
                }
                
                // A filled spot is never chosen again, so a second drop of the same topping goes
                // to the next free matching spot.
                if (decoration.state == ReceiverItem.State.Enable) {
                    continue;
                }

                if (decoration.Identifier == decorationItem.Identifier && distance < thresouldDistance && distance < minDistance) {
                    minDistance = distance;
                    nearDecoration = decoration;
                }
            }

            // When no spot qualifies, the drop has no effect here.
            if (nearDecoration != null) {
                nearDecoration.SuccessMoveFrom (position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            } else {
                // Failed
            }
        }

        /// <summary>
        /// Whichever sash sender was dragged, the first side receiver is the one marked done, so
        /// sideDecorations needs at least one entry or the list indexer throws.
        /// </summary>
        void DecorateSash(FixedSenderItem fixedDecorationItem) {
            sideDecorations[0].Success();
            //SE//Sash SE
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }

        /// <summary>
        /// Ignores which receiver fired and rescans every top receiver. The flag is set only when
        /// none is still Disable, and this method never sets it to false.
        /// </summary>
        void CheckEnableTopDecorations(ReceiverItem sprite) {
            bool result = true;
            foreach(ReceiverItem decoration in decorations) {
                if (decoration.state == ReceiverItem.State.Disable) {
                    result = false;
                }
            }
            
            if (result) {
                isFinishTopDecorationPart = true;
            }
        }

        /// <summary>
        /// Same rescan as the top check, run over sideDecorations.
        /// </summary>
        void CheckEnableSideDecorations(ReceiverItem sprite) {
            bool result = true;
            foreach(ReceiverItem decoration in sideDecorations) {
                if (decoration.state == ReceiverItem.State.Disable) {
                    result = false;
                }
            }
            
            if (result) {
                isFinishSideDecorationPart = true;
            }
        }

        /// <summary>
        /// The thumbnail is parented under the sample background, so the two form one sample panel.
        /// </summary>
        void ShowDecorationSample () {
            background = Container.instance.Instantiate<SampleBackground>();
            thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            thumbnail.gameObject.transform.SetParent(background.gameObject.transform);
            SetupSpriteWithModelItem(thumbnail, model.sampleThumbnail);
        }

        void HideDcorationSample () {
            background.alpha = 0.0f;
            thumbnail.alpha = 0.0f;
        }

        void ShowSponge () {
            // The sponge is created with Instantiate rather than through Container.instance, and
            // no reference to it is kept.
            Sponge sponge = Instantiate<Sponge>();
            SetupSpriteWithModelItem(sponge, model.sponge);
        }

        #endregion abstruct methods
	}
}
