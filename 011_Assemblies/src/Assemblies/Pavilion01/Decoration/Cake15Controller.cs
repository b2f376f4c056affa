/*
 * Runs one cake-decorating step as two sequences. PrepareDecoration builds the model, shows the
 * sponge, raises isFinishPrepare and plays a guide voice. ExecuteDecoration lays out draggable
 * sender items and disabled receiver slots from the model, then waits until no slot is left
 * disabled. Dropping a sender calls DecorateTop, which fills the nearest matching open slot with
 * an apple-piece image. Each receiver reports back through CheckEnableTopDecorations, whose flag
 * lets the sequence fade the items out, play success sounds and raise isFinishDecoration.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;
using Models.Pavilion01.Decoration;
using Assemblies.Pavilion01;
using Assemblies.Common.Collaborator;

namespace Assemblies.Pavilion01.Decoration
{
	public class Cake15Controller : AbstractDecorationController
	{
		/// <summary>
		/// Created in PrepareDecoration and read by ExecuteDecoration, so it is null until
		/// PrepareDecoration has run.
		/// </summary>
		public DCRCake15 model;
		public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
		public FingerNavigation fingerNavigation;

        SampleBackground background;
        SampleThumbnail thumbnail;
        FixedSenderItem sideDeco;

        /// <summary>
        /// Drop targets of the top part, rebuilt in the second step of ExecuteDecoration;
        /// DecorateTop searches it and CheckEnableTopDecorations scans it.
        /// </summary>
        public List<ReceiverItem> decorations;
        public List<ReceiverItem> sideDecorations;

		#region sequence methods.
		public override void PrepareDecoration()
		{
			this.model = new DCRCake15();
			// The steps run in order: the sponge is shown before isFinishPrepare is raised, and
			// the guide voice plays last.
			this.sequence.InitOrLoad("perpareDecoration").

                Add(()=>{
                    this.ShowSponge();
                }).
				Add(()=>{
					this.isFinishPrepare = true;
				}).
                Add(()=>{
                    ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_order_apple");
                }).
    
                Run();
		}

		public override void ExecuteDecoration()
		{
			this.sequence.InitOrLoad("executeDecoration").
				Add(()=>{
                    // The background is added first so it fades together with the sender items
                    // added after it.
                    this.SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    var background = Container.instance.Instantiate<SenderItemsBackground>();
                    this.SynchronaizedAnimationComponents.Add(background);
                    foreach(DCRCake15.Item item in this.model.topDecorationItems)
                    {
                        var deco = Container.instance.Instantiate<SenderItem>();
                        deco = this.SetupSpriteWithModelItem(deco, item);
                        // Each drag of this sender reports the sender and its drop position to
                        // DecorateTop.
                        deco.DidDragDecorationItem = this.DecorateTop;
                        this.SynchronaizedAnimationComponents.Add(deco);
                    }
                    this.FadeInSynchronaizedAnimationComponents();
				}).
                Add(()=>{
                    this.decorations = new List<ReceiverItem>();
                    foreach(DCRCake15.ItemMap itemMap in this.model.topDecorationItemMap)
                    {
                        var deco = Container.instance.Instantiate<ReceiverItem>();
                        deco = this.SetupSpriteWithModelItem(deco, itemMap);
                        // Registered as the receiver's DidEnableDecoSprite callback; Disable()
                        // then starts it as an open slot, which DecorateTop accepts.
                        deco.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                        deco.Disable();
                        this.decorations.Add(deco);
                    }
                }).
				WaitForResult(()=>{
					return this.isFinishTopDecorationPart;
				}).
				Add(()=>{
					// Fades the group built in the first step before the list reference is
					// dropped.
					this.FadeOutSynchronaizedAnimationComponents();
                    this.SynchronaizedAnimationComponents = null;
				}).
                
                Add(()=>{
                    ResourceLoader.instance.PlaySE("Pavilion01/Common/SE_succeed");
                    ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_cheer_put_01");
                }).
                Wait(1.5f).

                Add(()=>{
                    this.isFinishDecoration = true;
                }).

				Run();
		}
		#endregion

        /// <summary>
        /// Picks, among receivers with the dragged item's identifier that are not yet Enable, the
        /// one closest to the drop point and under 200 units away. Example: a drop at (100,50) with
        /// matches at (0,0) and (150,50) gives distances of about 111.8 and 50, so the second wins;
        /// a match at (300,0) is about 206.2 away and is rejected.
        /// </summary>
        private void DecorateTop(SenderItem decorationItem, Vector2 position)
        {
            float diffX = 0f;
            float diffY = 0f;
            float diff = 0f;
            float diffNear = float.MaxValue;
            float hitRange = 200f;
            ReceiverItem nearReceiver = null;
            foreach(ReceiverItem receiver in this.decorations)
            {
                diffX = position.x - receiver.position.x;
                diffY = position.y - receiver.position.y;
                diff = Mathf.Sqrt(diffX * diffX + diffY * diffY);
                if(receiver.Identifier != decorationItem.Identifier)
                {
                    continue;
                }

                if(receiver.state == ReceiverItem.State.Enable)
                {
                    continue;
                }
                if(receiver.Identifier == decorationItem.Identifier && diff < hitRange && diff < diffNear)
                {
                    diffNear = diff;
                    nearReceiver = receiver;
                }
            }

            // A drop with no receiver in range changes nothing and plays no sound.
            if(nearReceiver != null)
            {
                string itemTypeName = null;
                // Zero-pads one-digit indices: Index 3 gives "apple_piece03", and Index 12 gives
                // "apple_piece12".
                if(nearReceiver.Index < 10)
                {
                    itemTypeName = "apple_piece0" + nearReceiver.Index.ToString();
                }
                else
                {
                    itemTypeName = "apple_piece" + nearReceiver.Index.ToString();
                }
                nearReceiver.SuccessMoveFromWithImageChange(position, "Pavilion01/Applepie/APProcessing_2", itemTypeName);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/whipcream_topping");
            }
        }
            
        private void DecorateSash(FixedSenderItem fixedDecorationItem)
        {
            this.sideDecorations[0].Success();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }

        /// <summary>
        /// Sets the completion flag only when no receiver in decorations is still Disable; other
        /// states count as done. For example, three slots with one still Disable leave the flag
        /// false.
        /// </summary>
        private void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            bool enable = true;
            foreach(ReceiverItem search in this.decorations)
            {
                if(search.state == ReceiverItem.State.Disable)
                {
                    enable = false;
                }
            }

            if(enable)
            {
                this.isFinishTopDecorationPart = true;
            }
        }

        private void CheckEnableSideDecorations(ReceiverItem sprite)
        {
            bool enable = true;
            foreach(ReceiverItem search in this.sideDecorations)
            {
                if(search.state == ReceiverItem.State.Disable)
                {
                    enable = false;
                }
            }

            if(enable)
            {
                this.isFinishSideDecorationPart = true;
            }
        }

        private void ShowDecorationSample()
        {
            this.background = Container.instance.Instantiate<SampleBackground>();
            this.thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            this.thumbnail.transform.SetParent(this.background.transform);
            this.SetupSpriteWithModelItem(this.thumbnail , this.model.sampleThumbnail);
        }
        private void HideDcorationSample()
        {
            background.alpha = 0f;
            thumbnail.alpha = 0f;
        }
        private void ShowSponge()
        {
            var sponge = this.Instantiate<Sponge>();
            this.SetupSpriteWithModelItem(sponge, this.model.sponge);
        }

    }
}
