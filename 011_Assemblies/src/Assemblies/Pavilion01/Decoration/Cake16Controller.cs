/*
 * Runs a cake-decorating step in which slots open one after another. PrepareDecoration builds the
 * model, shows a sample thumbnail parented to its background, shows the sponge, raises
 * isFinishPrepare and plays a guide voice. ExecuteDecoration creates draggable senders, dimmed
 * when their model item is not enabled, and receivers that start in each map entry's defaultState.
 * DecorateTop fills the nearest matching open receiver, unlocks the next Unlink receiver and
 * brightens the next sender. When CheckEnableTopDecorations finds every receiver Enable, the
 * sequence hides the items and the sample and raises isFinishDecoration.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;
using Models.Pavilion01.Decoration;
using Models.Pavilion01;
using Assemblies.Pavilion01;
using Assemblies.Common.Collaborator;

namespace Assemblies.Pavilion01.Decoration
{
	public class Cake16Controller : AbstractDecorationController
	{
		public DCRCake16 model;
		public FingerNavigation fingerNavigation;
		public bool isFinishTopDecorationPart = false;
        SampleBackground background;
        SampleThumbnail thumbnail;
        /// <summary>
        /// Reassigned for each sender that is created; after the loop it refers to the last one.
        /// </summary>
        SenderItem topDeco;

        public List<ReceiverItem> topDecorations;

		#region sequence methods.
		public override void PrepareDecoration()
		{
			this.model = new DCRCake16();
			this.sequence.InitOrLoad("perpareDecoration").
                Add(()=>{
                    this.background = Container.instance.Instantiate<SampleBackground>();
                    this.thumbnail = Container.instance.Instantiate<SampleThumbnail>();
                    this.thumbnail.transform.SetParent(this.background.transform);
                    this.SetupSpriteWithModelItem(this.thumbnail , this.model.sampleThumbnail);
                }).

                Add(()=>{
                    var sponge = this.Instantiate<Sponge>();
                    this.SetupSpriteWithModelItem(sponge, this.model.sponge);
					this.isFinishPrepare = true;
				}).

                Add(()=>{
                    ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
                }).
                Run();
		}

		public override void ExecuteDecoration()
		{
			this.sequence.InitOrLoad("executeDecoration").
				Add(()=>{
                    var background = Container.instance.Instantiate<SenderItemsBackground>();
                    this.SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    this.SynchronaizedAnimationComponents.Add(background);
                    foreach(DCRCake16.Item item in this.model.topDecorationItems)
                    {
                        this.topDeco = Container.instance.Instantiate<SenderItem>();
                        // The last argument is 1 for items marked isEnabled and 0.5 otherwise;
                        // DecorateTop later sets a sender's alpha to 1 once the slot before it is
                        // filled.
                        topDeco = this.SetupSpriteWithModelItem(this.topDeco, item, item.isEnabled ? 1f : 0.5f);
                        topDeco.Identifier = item.itemType;
                        // スライドによるイベント通知でベリファイ実行。
                        topDeco.DidDragDecorationItem = this.DecorateTop;
                        // List order matters: index 0 is the background and the senders follow in
                        // model order, which DecorateTop relies on to find the sender after a
                        // matched one.
                        SynchronaizedAnimationComponents.Add(topDeco);
                    }
                    this.FadeInSynchronaizedAnimationComponents();
				}).
                Add(()=>{
                    this.topDecorations = new List<ReceiverItem>();
                    foreach(DCRCake16.ItemMap itemMap in this.model.topDecorationItemMap)
                    {
                        var deco = Container.instance.Instantiate<ReceiverItem>();
                        deco = this.SetupSpriteWithModelItem(deco, itemMap);
                        deco.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                        deco.Disable();
                        deco.Identifier = itemMap.itemType;
                        // Assigned after Disable() so the receiver ends in the model's
                        // defaultState, for example Unlink, which DecorateTop skips until the slot
                        // before it is filled.
                        deco.state = itemMap.defaultState;
                        this.topDecorations.Add(deco);
                    }
                }).
				Wait(1.5f).
				WaitForResult(()=>{
					return this.isFinishTopDecorationPart;
				}).
				Add(()=>{
                    this.FadeOutSynchronaizedAnimationComponents();
                    // Hides the sample created in PrepareDecoration by setting its alpha, so that
                    // sequence must have run first.
                    this.background.alpha = 0f;
                    this.thumbnail.alpha = 0f;
				}).
                Wait(1.5f).

                Add(()=>{
                    this.isFinishDecoration = true;
                }).

				Run();
		}
		#endregion

        /// <summary>
        /// Picks the closest receiver to the drop point among those with the dragged sender's
        /// identifier, not Enable and not Unlink, and under 200 units away. Unlink receivers cannot
        /// be filled until they are unlocked below.
        /// </summary>
        private void DecorateTop(SenderItem decorationItem, Vector2 position)
        {
            float diffX = 0f;
            float diffY = 0f;
            float diff = 0f;
            float diffNear = float.MaxValue;
            float hitRange = 200f;
            ReceiverItem nearReceiver = null;
            foreach(ReceiverItem receiver in this.topDecorations)
            {
                diffX = position.x - receiver.position.x;
                diffY = position.y - receiver.position.y;
                diff = Mathf.Sqrt(diffX * diffX + diffY * diffY);
                if(receiver.Identifier != decorationItem.Identifier)
                {
                    continue;
                }

                if(receiver.state == ReceiverItem.State.Enable || receiver.state == ReceiverItem.State.Unlink)
                {
                    continue;
                }
                if(receiver.Identifier == decorationItem.Identifier && diff < hitRange && diff < diffNear)
                {
                    diffNear = diff;
                    nearReceiver = receiver;
                }
            }

            if(nearReceiver != null)
            {
                nearReceiver.Success();
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
                // Unlocks the receiver after the first one carrying the filled identifier, if it
                // is Unlink. For example, with [A, B(Unlink), C(Unlink)], filling A sets B to
                // Nothing and calls Disable() on it so B becomes a target, while C stays locked.
                for(int i = 0 ; i < this.topDecorations.Count ; i++)
                {
                    if(this.topDecorations[i].Identifier == nearReceiver.Identifier
                       && i + 1 < this.topDecorations.Count
                       && this.topDecorations[i + 1].state == ReceiverItem.State.Unlink)
                    {
                        this.topDecorations[i + 1].state = ReceiverItem.State.Nothing;
                        this.topDecorations[i + 1].Disable();
                        
                        break;
                    }
                }

                // Same pattern over the animation list. The exact-type check skips the background
                // at index 0, and the SenderItem after the first one with the filled identifier is
                // raised to full alpha.
                for(int i = 0 ; i < this.SynchronaizedAnimationComponents.Count ; i++)
                {
                    if(this.SynchronaizedAnimationComponents[i].GetType() == typeof(SenderItem) &&
                       ((SenderItem)this.SynchronaizedAnimationComponents[i]).Identifier == nearReceiver.Identifier &&
                       i + 1 < this.SynchronaizedAnimationComponents.Count &&
                       this.SynchronaizedAnimationComponents[i + 1].GetType() == typeof(SenderItem))
                    {
                        ((SenderItem)this.SynchronaizedAnimationComponents[i + 1]).alpha = 1f;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Requires every receiver to be Enable, so any slot still Unlink or Nothing keeps the flag
        /// false.
        /// </summary>
        private void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            bool enable = true;
            foreach(ReceiverItem search in this.topDecorations)
            {
                if(search.state != ReceiverItem.State.Enable)
                {
                    enable = false;
                }
            }

            if(enable)
            {
                this.isFinishTopDecorationPart = true;
            }
        }
    }
}
