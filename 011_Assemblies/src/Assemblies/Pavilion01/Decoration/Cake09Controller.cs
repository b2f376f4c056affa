using UnityEngine;
using System.Collections.Generic;
using System;
using ZennoVik.Libraries;
using Models.Pavilion01.Decoration;
using Assemblies.Common.Dialog;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion01.Decoration {
    public class Cake09Controller : AbstractDecorationController {
        public DCRCake09 model;
        public bool isFinishTopCreamDecorationPart;
        public bool isFinishTopChocolateAndSugarPart;
        public bool isFinishSideDecorationPart;
        public FingerNavigation fingerNavigation;

        SampleBackground background;
        SampleThumbnail thumbnail;
        FixedSenderItem sideDeco;

        public List<ReceiverItem> topCreamDecorations;
        public List<ReceiverItem> topChocolateAndSugarDecorations;
        public List<ReceiverItem> sideDecorations;
		public List<SenderItem> topChocolateAndSugarItems;

        Rect decorationHitArea {
            get {
                // Drop area spans x from -600 to 600 and y from -800 to 200; a chocolate or sugar
                // drop outside it is ignored.
                return new Rect(-600, -800, 1200, 1000);
            }
        }
        
        #region abstruct methods

        public override void PrepareDecoration () {
            model = new DCRCake09();
            sequence.InitOrLoad("perpareDecoration")
                .Add(() => { 
                    background = Container.instance.Instantiate<SampleBackground>();
                    thumbnail = Container.instance.Instantiate<SampleThumbnail>();
                    thumbnail.gameObject.transform.SetParent(background.gameObject.transform);
                    SetupSpriteWithModelItem(thumbnail, model.sampleThumbnail);
                })
                    .Add(() => { 
                        Sponge sponge = Instantiate<Sponge>();
                        SetupSpriteWithModelItem(sponge, model.sponge);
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
                    SynchronaizedAnimationComponents = new List<Base>();

                    SenderItemsBackground itemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(itemsBackground);

                    foreach (DCRCake09.Item item in model.topCreamDecorationItems) {
                        SenderItem decorationItem = Container.instance.Instantiate<SenderItem>();

                        decorationItem = SetupSpriteWithModelItem(decorationItem, item);
                        decorationItem.DidDragDecorationItem = DecorateCream;

                        SynchronaizedAnimationComponents.Add(decorationItem);
                    }

                    FadeInSynchronaizedAnimationComponents();
                })
                .Add(() => {
                    topCreamDecorations = new List<ReceiverItem>();
                    
                    foreach (DCRCake09.ItemMap item in model.topCreamDecorationItemMap) {
                        ReceiverItem decoration = Container.instance.Instantiate<ReceiverItem>();
                        
                        decoration = SetupSpriteWithModelItem(decoration, item);
                        decoration.DidEnableDecoSprite = CheckEnableTopDecorations;
                        decoration.Disable();

                        topCreamDecorations.Add(decoration);
                    }
                })
                .WaitForResult(() => {
                    return isFinishTopCreamDecorationPart;
                })
                    .Add(() => { 
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                    })
                        .Wait(2.0f)
                        .Add(() => { 
                            ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02");
                })
                .Add(() => { 
                    // The background is created before the list is reset, but it still goes into
                    // the fresh list, so it fades together with the items.
                    SenderItemsBackground itemsBackground = Container.instance.Instantiate<SenderItemsBackground>();

					topChocolateAndSugarItems = new List<SenderItem>();

                    SynchronaizedAnimationComponents = new List<Base>();
                    SynchronaizedAnimationComponents.Add(itemsBackground);

                    foreach (DCRCake09.Item item in model.topChocolateAndSugarItems) {
                        SenderItem decorationItem = Container.instance.Instantiate<SenderItem>();

                        decorationItem = SetupSpriteWithModelItem(decorationItem, item);
                        decorationItem.DidDragDecorationItem = DecorateChocolateAndSugar;

						// All chocolate and sugar items start inactive and are switched on one at
						// a time, so the player places them in turn.
						decorationItem.Inactivate();

						topChocolateAndSugarItems.Add(decorationItem);
                        SynchronaizedAnimationComponents.Add(decorationItem);
                    }

                    FadeInSynchronaizedAnimationComponents();
                })
                .Add(() => {
                    topChocolateAndSugarDecorations = new List<ReceiverItem>();
                    
                    foreach (DCRCake09.ItemMap item in model.topChocolateAndSugarDecorationItemMap) {
                        ReceiverItem decoration = Container.instance.Instantiate<ReceiverItem>();
                        
                        decoration = SetupSpriteWithModelItem(decoration, item);
                        decoration.DidEnableDecoSprite = CheckEnableTopChocolateAndSugarDecorations;
                        decoration.Disable();

                        topChocolateAndSugarDecorations.Add(decoration);
                    }
                })
				.Add(() => {
					// Index 0 must be the chocolate item and index 1 the sugar item, matching the
					// order the switch below hands them on.
					topChocolateAndSugarItems[0].Activate();
				})
                .WaitForResult(() => {
                    return isFinishTopChocolateAndSugarPart;
                })
                    .Add(() => { 
                        FadeOutSynchronaizedAnimationComponents();
                        SynchronaizedAnimationComponents = null;
                    })
                        .Wait(2.0f)
                        .Add(() => { 
                            ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03");
                })
                .Add(() => { 
                    SenderItemsBackground itemsBackground = Container.instance.Instantiate<SenderItemsBackground>();

                    SynchronaizedAnimationComponents = new List<Base>();
                    SynchronaizedAnimationComponents.Add(itemsBackground);

                    foreach (DCRCake09.Item item in model.sideDecorationItems) {
                        sideDeco = Container.instance.Instantiate<FixedSenderItem>();

                        sideDeco = SetupSpriteWithModelItem(sideDeco, item);
                        sideDeco.direction = FixedSenderItem.Direction.Right;
                        sideDeco.thresouldDragDistance = 50.0f;
                        sideDeco.DidDragFixedDecorationItem = DecorateSash;

                        SynchronaizedAnimationComponents.Add(sideDeco);
                    }

                    FadeInSynchronaizedAnimationComponents();
                })
                .Add(() => {
                    sideDecorations = new List<ReceiverItem>();
                    
                    foreach (DCRCake09.ItemMap item in model.sideDecorationItemMap) {
                        ReceiverItem decoration = Container.instance.Instantiate<ReceiverItem>();
                        
                        decoration = SetupSpriteWithModelItem(decoration, item);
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
                    
                    // The sample is hidden by alpha only, and it stays parented and alive.
                    background.alpha = 0.0f;
                    thumbnail.alpha = 0.0f;
                })
                    .Wait(1.5f)
                .Add(() => {
                    isFinishDecoration = true;
                })
                    .Run();
        }

        void DecorateCream(SenderItem decorationItem, Vector2 position) {
            float dx = 0.0f;
            float dy = 0.0f;
            float distance = 0.0f;
            float minDistance = float.MaxValue;
            float thresouldDistance = 200.0f;
            ReceiverItem  nearDecoration = null;

            foreach (ReceiverItem decoration in topCreamDecorations) {
                dx = position.x - decoration.position.x;
                dy = position.y - decoration.position.y;
                distance = Mathf.Sqrt(dx * dx + dy * dy);

                if (decoration.Identifier != decorationItem.Identifier) {
                    continue;
                }
                
                if (decoration.state == ReceiverItem.State.Enable) {
                    continue;
                }

                // Cream drops use the same rule as the top cake: the nearest free matching spot
                // strictly within 200 units.
                if (decoration.Identifier == decorationItem.Identifier && distance < thresouldDistance && distance < minDistance) {
                    minDistance = distance;
                    nearDecoration = decoration;
                }
            }

            if (nearDecoration != null) {
                nearDecoration.SuccessMoveFrom (position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            } else {
                // Failed
            }
        }

        void DecorateChocolateAndSugar(SenderItem decorationItem, Vector2 position) {
            if (decorationHitArea.Contains(position)) {
                ReceiverItem decoration = null;

                foreach (ReceiverItem item in topChocolateAndSugarDecorations) {
                    if (item.state == ReceiverItem.State.Enable) {
                        continue;
                    }
                    
                    if (item.Identifier != decorationItem.Identifier) {
                        continue;
                    }
                    
                    // No distance check here; any free receiver with a matching identifier inside
                    // the hit area is taken, and the last such receiver in the list wins.
                    decoration = item;
                }
                
                if (decoration != null) {
                    decoration.SuccessMoveFrom (position);
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_plate_topping");
                }
            }
        }

        void DecorateSash(FixedSenderItem fixedDecorationItem) {
            // Only the first side receiver is completed, whatever sash item was swiped.
            sideDecorations[0].Success();
            //SE//Sash SE
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }
        
        /// <summary>
        /// The top step finishes only when every cream spot has left the disabled state.
        /// </summary>
        void CheckEnableTopDecorations(ReceiverItem sprite) {
            bool result = true;
            foreach(ReceiverItem decoration in topCreamDecorations) {
                if (decoration.state == ReceiverItem.State.Disable) {
                    result = false;
                }
            }
            
            if (result) {
                isFinishTopCreamDecorationPart = true;
            }
        }

        void CheckEnableTopChocolateAndSugarDecorations(ReceiverItem sprite) {

            // The receiver identifier is cast to the item enum, so receiver identifiers must match
            // DCRCake09.Items values. Finishing chocolate hands control to sugar, and finishing
            // sugar ends the step.
            switch ((DCRCake09.Items)sprite.Identifier) {
                case DCRCake09.Items.Chocolate:
			         topChocolateAndSugarItems[0].Inactivate();
					 topChocolateAndSugarItems[1].Activate();
                    break;
                
                case DCRCake09.Items.Sugar:
			         topChocolateAndSugarItems[1].Inactivate();
                    isFinishTopChocolateAndSugarPart = true;
                    break;

                // Any other identifier leaves the items as they are, so the step never finishes.
                default:
                    break;
            }
        }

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
        
        #endregion abstruct methods
    }
}
