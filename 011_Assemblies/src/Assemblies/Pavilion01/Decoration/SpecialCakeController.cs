/*
 * Runs a three-stage cake decoration flow of top cream and fruit, then plate, then side sash, and
 * ends with an OK/NG choice. PrepareDecoration builds the model, sponge and gauge. Each Execute
 * method spawns draggable sender items; a drag callback places a decoration on a ReceiverItem, and
 * each receiver reports back through a Check method that sets that stage's isFinish flag. Each
 * stage sequence waits on its flag and then shows a NextButton, whose handler fades out the
 * current senders and starts the next stage 1.5 seconds later. OK hands every receiver to the
 * shared Cake model and sets isFinishDecoration, while NG restarts from the top stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;

using UnityEngine;
using Models.Pavilion01.Decoration;
using Image = ZennoVik.Assemblies.Core.Image;
using Base = ZennoVik.Assemblies.Core.Base;

namespace Assemblies.Pavilion01.Decoration
{
    public class SpecialCakeController : AbstractDecorationController
    {
        /// <summary>
        /// Number of top receivers that must be in the Enable state before the top stage counts as
        /// finished. Below this count the gauge shows progress against this value.
        /// </summary>
        const int TopDecorationTheresould = 16;

        public Models.Pavilion01.Decoration.DCRSpecialCake model;

        /// <summary>
        /// Stage completion flags, set by the Check callbacks and polled by each stage sequence's
        /// WaitForResult step. None of the shown code sets them back to false.
        /// </summary>
        public bool isFinishTopDecorationPart = false;
        public bool isFinishTopPlateDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
        public FingerNavigation fingerNavigation;

        /// <summary>
        /// Kept as fields so that PushOKButton and PushNGButton can each destroy both buttons.
        /// </summary>
        OKButton okButton;
        NGButton ngButton;

        /// <summary>
        /// Drop area for plate and side decorations. Rect(x, y, width, height) covers x from -480
        /// to 498 and y from -630 to 200, so a drop at (0, 0) hits and a drop at (0, 250) misses.
        /// </summary>
        UnityEngine.Rect decorationHitArea
        {
            get
            {
                return new UnityEngine.Rect(-480f, -630f, 978f, 830f);
            }
        }

        FixedSenderItem sideDeco;

        /// <summary>
        /// Receivers for the top, plate and side stages, in model map order. Each list is built
        /// only on the first run of its stage and then kept, so a rerun after NG reuses the same
        /// receivers.
        /// </summary>
        public List<ReceiverItem> decorations;
        public List<ReceiverItem> plateDecorations;
        public List<ReceiverItem> sideDecorations;

        /// <summary>
        /// Progress gauge created in PrepareDecoration, updated by CheckEnableTopDecorations and
        /// destroyed once the top threshold is reached.
        /// </summary>
        Gauge gauge;

        public override void PrepareDecoration()
        {
            // A new model is created on each call, and every stage reads its item and map lists
            // from it.
            model = new DCRSpecialCake();

            sequence.InitOrLoad("perpareDecoration").
                Add(() =>
                {
                    Sponge sponge = base.Instantiate<Sponge>();
                    gauge = Container.instance.Instantiate<Gauge>();

                    sponge = base.SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
                    // Tints the sponge with the cream colour hex from the shared Cake model, then
                    // registers the sponge with that same model.
                    sponge.color = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());

                    Models.Pavilion01.Cake.instance.SetSpongeImage(sponge);

                    // Set in the first step, so the prepare phase reads as done before the guide
                    // voices that follow have played.
                    isFinishPrepare = true;
                }).
                    Add(() => {
                        ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
                    }).WaitForFinishPlayVoice().
                    Add(() => {
                        // This second guide voice is queued only after the first one has finished
                        // playing.
                        ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_05");
                    }).
                    Run();
        }

        public override void ExecuteDecoration()
        {
            sequence.InitOrLoad("executeDecoration", false).
                Add(() =>
                {
                    // Holds the background and every sender, so they fade in together here and
                    // fade out together when Next is pressed.
                    SynchronaizedAnimationComponents = new List<Base>();

                    SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(senderItemsBackground);

                    foreach (DCRSpecialCake.Item item in model.topDecorationItems)
                    {
                        var sender = Container.instance.Instantiate<SenderItem>();
                        sender = base.SetupSpriteWithModelItem(sender, item);
                        // Top senders are shrunk to three quarters size. Plate and side senders
                        // keep the scale that comes from the model item.
                        sender.scale = new Vector3(0.75f, 0.75f, 0.75f);

                        // A drag of any top sender ends in DecorateCreamAndFruit, which receives
                        // the drop position.
                        sender.DidDragDecorationItem = this.DecorateCreamAndFruit;
                        SynchronaizedAnimationComponents.Add(sender);
                    }

                    FadeInSynchronaizedAnimationComponents();
                }).
                    Add(() =>
                    {
                        // Receivers are created only when the list is null. Each one starts
                        // disabled and calls CheckEnableTopDecorations when its decoration sprite
                        // is enabled.
                        if (decorations == null)
                        {
                            decorations = new List<ReceiverItem>();

                            foreach (DCRSpecialCake.ItemMap itemMap in model.topDecorationItemMap)
                            {
                                var receiver = Container.instance.Instantiate<ReceiverItem>();
                                receiver = base.SetupSpriteWithModelItem(receiver, itemMap);
                                receiver.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                                receiver.Disable();

                                decorations.Add(receiver);
                            }
                        }
                    }).
                    WaitForResult(() => { return isFinishTopDecorationPart; }).
                    Add(() =>
                    {
                        // Reached only after isFinishTopDecorationPart is true. This Next button
                        // leads to the plate stage.
                        NextButton nextButton = Container.instance.Instantiate<NextButton>();
                        nextButton.DidPushNextButton = this.PushNextButtonTopDecorationPart;
                    }).
                    Run();
        }

        void ExecuteTopPlateDecoration()
        {
            sequence.InitOrLoad("ExecuteTopPlateDecoration", false).
                Add(() => {
                    ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_06");
                }).
                Add(() =>
                {
                    SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();

                    SynchronaizedAnimationComponents = new List<Base>();
                    SynchronaizedAnimationComponents.Add(senderItemsBackground);

                    foreach (DCRSpecialCake.Item item in model.topPlateDecorationItems)
                    {
                        var sender = Container.instance.Instantiate<SenderItem>();
                        sender = base.SetupSpriteWithModelItem(sender, item);
                        // Plate senders report their drops to decoratePlate.
                        sender.DidDragDecorationItem = this.decoratePlate;
                        SynchronaizedAnimationComponents.Add(sender);
                    }

                    FadeInSynchronaizedAnimationComponents();
                }).
                Add(() =>
                {
                    if (plateDecorations == null)
                    {
                        plateDecorations = new List<ReceiverItem>();

                        foreach (DCRSpecialCake.ItemMap itemMap in model.topPlateDecorationItemMap)
                        {
                            var receiver = Container.instance.Instantiate<ReceiverItem>();
                            // Plate receivers are disabled and hidden before they are set up from
                            // the map. Top receivers are done the other way round: set up first,
                            // then disabled.
                            receiver.DisableWithHide();
                            receiver = base.SetupSpriteWithModelItem(receiver, itemMap);
                            receiver.DidEnableDecoSprite = this.CheckEnableTopPlateDecoration;

                            plateDecorations.Add(receiver);
                        }
                    }
                }).
                    WaitForResult(() => { return isFinishTopPlateDecorationPart; }).
                    Add(() =>
                    {
                        // This Next button leads to the side stage.
                        NextButton nextButton = Container.instance.Instantiate<NextButton>();
                        nextButton.DidPushNextButton = this.PushNextButtonTopPlateDecorationPart;
                    }).
                    Run();
        }

        void ExecuteSideDecoration()
        {
            sequence.InitOrLoad("ExecuteSideDecoration", false).
                                Add(() => {
                                    ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_07");
                                }).
                                Add(() =>
                                {
                                    SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();

                                    SynchronaizedAnimationComponents = new List<Base>();
                                    SynchronaizedAnimationComponents.Add(senderItemsBackground);

                                    foreach (DCRSpecialCake.Item item in model.sideDecorationItems)
                                    {
                                        var sender = Container.instance.Instantiate<SenderItem>();
                                        sender = base.SetupSpriteWithModelItem(sender, item);
                                        // Side senders report their drops to DecorateSide.
                                        sender.DidDragDecorationItem = this.DecorateSide;

                                        SynchronaizedAnimationComponents.Add(sender);
                                    }

                                    FadeInSynchronaizedAnimationComponents();
                                }).
                                Add(() =>
                                {
                                    // Side receivers are built once. They get no Disable call
                                    // here, so their starting state comes from ReceiverItem
                                    // itself.
                                    if (sideDecorations == null)
                                    {
                                        sideDecorations = new List<ReceiverItem>();

                                        foreach (DCRSpecialCake.ItemMap itemMap in model.sideDecorationItemMap)
                                        {
                                            var receiver = Container.instance.Instantiate<ReceiverItem>();
                                            receiver = base.SetupSpriteWithModelItem(receiver, itemMap);
                                            receiver.DidEnableDecoSprite = this.CheckEnableSideDecorations;

                                            sideDecorations.Add(receiver);
                                        }
                                    }
                                }).
                                    WaitForResult(() => { return isFinishSideDecorationPart; }).
                                    Add(() =>
                                    {
                                        NextButton nextButton = Container.instance.Instantiate<NextButton>();
                                        // This Next button leads to the OK/NG choice.
                                        nextButton.DidPushNextButton = this.PushNextButtonSideSashDecorationPart;
                                    }).
                                    Run();
        }

        /// <summary>
        /// Finds the receiver nearest the drop point within the sampling radius and decorates it
        /// with the dragged sender's image. A drop farther than the radius from every receiver does
        /// nothing.
        /// </summary>
        void DecorateCreamAndFruit(SenderItem decorationItem, Vector2 position)
        {
            float x;
            float y;
            float distance;

            float nearest = float.MaxValue;
            ReceiverItem target = null;

            // Pick-up radius, in the same units as the positions. Only receivers strictly closer
            // than this are candidates.
            float sampling = 200;

            foreach (ReceiverItem receiverItm in decorations)
            {
                x = position.x - receiverItm.position.x;
                y = position.y - receiverItm.position.y;

                // Straight-line distance. For example, offsets of 120 and 160
                // give 200, which fails the strict less-than-sampling test.
                distance = Mathf.Sqrt((x * x) + (y * y));

                // Keeps the closest candidate, so with receivers 50 and 150 away, the one at 50
                // wins. Because both tests are strict, a tie keeps the receiver that comes earlier
                // in the list.
                if (distance < sampling && distance < nearest)
                {
                    nearest = distance;
                    target = receiverItm;
                }
            }

            if (target != null)
            {
                // The receiver takes the sender's sprite sheet and image. The whipped cream sound
                // plays only on a hit.
                target.SuccessMoveFromWithImageChange(position, decorationItem.spriteSheetName, decorationItem.imageName);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping", true);
            }
        }

        /// <summary>
        /// Any drop inside decorationHitArea goes to the first plate receiver. Only
        /// plateDecorations[0] is ever decorated, so the list must hold at least one entry.
        /// </summary>
        void decoratePlate(SenderItem decorationItem, Vector2 position)
        {
            if (this.decorationHitArea.Contains(position))
            {
                plateDecorations[0].SuccessMoveFromWithImageChange(position, decorationItem.spriteSheetName, decorationItem.imageName);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_plate_topping", true);
            }
        }

        void DecorateSide(SenderItem decorationItem, Vector2 position)
        {
            if (this.decorationHitArea.Contains(position))
            {
                // The sender's Identifier picks the sprite sheet, image and position from the
                // model's item map. The side receiver therefore shows the mapped image rather than
                // the sender's own image.
                int item = decorationItem.Identifier;

                string spriteSheetName = DCRSpecialCake.ItemMap.spriteSheetNameByItems(item);
                string imageName = DCRSpecialCake.ItemMap.ImageNameByItems(item);
               

                sideDecorations[0].SuccessMoveFromWithImageChange(position, spriteSheetName, imageName);
                // The position is set after the move call, which places the sash at the mapped
                // spot for that item.
                sideDecorations[0].position = DCRSpecialCake.ItemMap.PositionByItems(item);

                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping", true);
            }
        }

        /// <summary>
        /// Recounts every top receiver in the Enable state on each callback, so the count covers
        /// all of them and not just the one that changed. With 10 enabled the gauge gets (10, 16);
        /// at 16 or more the stage is flagged finished.
        /// </summary>
        void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            int enableSpriteCount = 0;

            foreach (ReceiverItem d in decorations)
            {
                if (d.state == ReceiverItem.State.Enable)
                {
                    enableSpriteCount += 1;
                }
            }

            if (enableSpriteCount >= TopDecorationTheresould)
            {
                isFinishTopDecorationPart = true;

                // Only the first time the threshold is reached destroys the gauge. After that
                // the reference is cleared.
                if (this.gauge != null)
                {
                    Destroy(this.gauge.gameObject);
                    this.gauge = null;
                }
            }
            else
            {
                // Below the threshold, the gauge shows the current count out of
                // TopDecorationTheresould.
                this.gauge.UpdateGauge(enableSpriteCount, TopDecorationTheresould);
            }
        }

        /// <summary>
        /// The plate stage finishes once no plate receiver is in the Disable state. Any other state
        /// counts as done.
        /// </summary>
        void CheckEnableTopPlateDecoration(ReceiverItem sprite)
        {
            bool isFinish = true;

            foreach (ReceiverItem d in plateDecorations)
            {
                if(d.state == ReceiverItem.State.Disable)
                {
                    isFinish = false;
                }
            }

            if (isFinish)
            {
                isFinishTopPlateDecorationPart = true;
            }
        }

        /// <summary>
        /// Same rule for the side receivers: the stage finishes once none of them is in the Disable
        /// state.
        /// </summary>
        void CheckEnableSideDecorations(ReceiverItem sprite)
        {
            bool isFinish = true;

            foreach (ReceiverItem d in sideDecorations)
            {
                if (d.state == ReceiverItem.State.Disable)
                {
                    isFinish = false;
                }
            }

            if (isFinish)
            {
                isFinishSideDecorationPart = true;
            }
        }

        /// <summary>
        /// Plays the push sound, destroys the button, fades out the current senders and drops the
        /// list, then starts the plate stage after 1.5 seconds.
        /// </summary>
        void PushNextButtonTopDecorationPart(NextButton button)
        {
            sequence.InitOrLoad("PushNextButtonTopDecorationPart", false).
                Add(() =>
                {
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_next_button_push");
                }).
                Add(() =>
                {
                    GameObject.Destroy(button.gameObject);

                    FadeOutSynchronaizedAnimationComponents(); 
                    // Cleared so the next stage starts a new list. The fade-out call is made
                    // before the reference is dropped.
                    SynchronaizedAnimationComponents = null;
                }).
                Wait(1.5f).
                Add(() =>
                {
                    ExecuteTopPlateDecoration();
                }).
                Run();
        }

        /// <summary>
        /// Same hand-off as the top stage, but it leads to ExecuteSideDecoration.
        /// </summary>
        void PushNextButtonTopPlateDecorationPart(NextButton button)
        {
            sequence.InitOrLoad("PushNextButtonTopPlateDecorationPart", false).
                Add(() =>
                {
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_next_button_push");
                }).
                Add(() =>
                {
                    GameObject.Destroy(button.gameObject);

                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                }).
                Wait(1.5f).
                Add(() =>
                {
                    ExecuteSideDecoration();
                }).
                Run();
        }

        /// <summary>
        /// Plays a guide voice before removing the button. After the 1.5 second wait it shows the
        /// OK and NG buttons and wires their handlers.
        /// </summary>
        void PushNextButtonSideSashDecorationPart(NextButton button)
        {
            sequence.InitOrLoad("PushNextButtonTopPlateDecorationPart", false).
                Add(() =>
                {
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_next_button_push");
                }).
                Add(() =>
                {
                    ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_08");
                }).
                Add(() =>
                {
                    GameObject.Destroy(button.gameObject);

                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                }).
                Wait(1.5f).
                Add(() =>
                {
                    okButton = Container.instance.Instantiate<OKButton>();
                    okButton.DidPushOKButton = this.PushOKButton;

                    ngButton = Container.instance.Instantiate<NGButton>();
                    ngButton.DidPushNGButton = this.PushNGButton;
                }).
                Run();
        }

        /// <summary>
        /// Waits for the OK sound to finish and removes both choice buttons. It then passes every
        /// receiver to the Cake model in the order top, plate, side, and sets isFinishDecoration.
        /// </summary>
        void PushOKButton(OKButton button)
        {
            sequence.InitOrLoad("pushOKButton", false).
                Add(() =>
                {
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_ok_button_push");
                }).WaitForFinishPlaySE().
                Add(() =>
                {
                    GameObject.Destroy(okButton.gameObject);
                    GameObject.Destroy(ngButton.gameObject);

                    List<ReceiverItem> _decotations = new List<ReceiverItem>();
                    // All three lists must have been built by this point, since AddRange throws on
                    // a null list.
                    _decotations.AddRange(decorations);
                    _decotations.AddRange(plateDecorations);
                    _decotations.AddRange(sideDecorations);

                    Models.Pavilion01.Cake.instance.SetDecorationImages<ReceiverItem>(_decotations);

                    isFinishDecoration = true;
                }).Run();
        }

        /// <summary>
        /// Waits for the NG sound, removes both buttons and reruns ExecuteDecoration. The receiver
        /// lists and finish flags are kept, so the same receivers are reused.
        /// </summary>
        void PushNGButton(NGButton button)
        {
            sequence.InitOrLoad("pushOKButton", false).
                Add(() =>
                {
                    ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_ng_button_push");
                }).WaitForFinishPlaySE().
                Add(() =>
                {
                    GameObject.Destroy(okButton.gameObject);
                    GameObject.Destroy(ngButton.gameObject);

                    ExecuteDecoration();
                }).Run();
        }
    }

    /// <summary>
    /// Image whose Prepare adds a delegate that returns true at once, and whose Perform only runs
    /// the base Perform. PrepareDecoration instantiates it and hands it to the Cake model.
    /// </summary>
    public class Sponge : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }
    }

    /// <summary>
    /// Follows the same pattern as Sponge; the shown code never creates it.
    /// </summary>
    public class TurnTable : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            this.onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }
    }

}
