/*
 * Runs a three-phase cake-decorating step from the model's item lists. PrepareDecoration builds
 * the model, shows the sample thumbnail and the sponge, raises isFinishPrepare and plays the first
 * guide voice. ExecuteDecoration runs two top phases, each laying out draggable senders and
 * disabled receivers, waiting for CheckEnableTopDecorations to raise isFinishTopDecorationPart,
 * then fading out. A side phase follows, in which dragging a fixed sender calls DecorateSash until
 * CheckEnableSideDecorations raises its flag. Both top phases share the decorations list and
 * DecorateTop; the second phase replaces the list, so only its receivers count.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;
using Models.Pavilion01.Decoration;
using Assemblies.Pavilion01;
using Assemblies.Common.Collaborator;

namespace Assemblies.Pavilion01.Decoration
{
	public class Cake17Controller : AbstractDecorationController
	{
		/// <summary>
		/// Created in PrepareDecoration and read by every phase of ExecuteDecoration, so
		/// PrepareDecoration must run first.
		/// </summary>
		public DCRCake17 model;
		public bool isFinishCreamPatternDecorationPart = false;
		public bool isFinishTopDecorationPart = false;
        public bool isFinishSideDecorationPart = false;
		public FingerNavigation fingerNavigation;

        SampleBackground background;
        SampleThumbnail thumbnail;
        /// <summary>
        /// Reassigned for each side sender; after the loop it points at the last one.
        /// </summary>
        FixedSenderItem sideDeco;

        /// <summary>
        /// Holds only the current top phase's receivers; the second phase assigns a new list, so
        /// the first phase's receivers are no longer searched or checked.
        /// </summary>
        public List<ReceiverItem> decorations;
        /// <summary>
        /// Filled in the side phase; DecorateSash always acts on its first entry.
        /// </summary>
        public List<ReceiverItem> sideDecorations;

        Rect decorationHitArea
        {
            get
            {
                return new Rect(-600f, -800f, 1200f, 1000f);
            }
        }

		#region sequence methods.
		public override void PrepareDecoration()
		{
			this.model = new DCRCake17();
			this.sequence.InitOrLoad("perpareDecoration").
                Add(()=>{
                    this.ShowDecorationSample();
                }).
                Add(()=>{
                    this.ShowSponge();
                }).
                Add(()=>{
                    this.isFinishPrepare = true;
                }).
                Add(() =>
                {
                	ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
                }).
                Run();
		}

		public override void ExecuteDecoration()
		{
			this.sequence.InitOrLoad("executeDecoration").
				Add(()=>{
                    // The background is added first so it fades together with the senders added
                    // after it.
                    this.SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    var background = Container.instance.Instantiate<SenderItemsBackground>();
                    this.SynchronaizedAnimationComponents.Add(background);
                    foreach(DCRCake17.Item item in this.model.topDecorationItems1)
                    {
                        var deco = Container.instance.Instantiate<SenderItem>();
                        deco = this.SetupSpriteWithModelItem(deco, item);
                        deco.DidDragDecorationItem = this.DecorateTop;
                        this.SynchronaizedAnimationComponents.Add(deco);
                    }
                    this.FadeInSynchronaizedAnimationComponents();
				}).
                Add(()=>{
                    this.decorations = new List<ReceiverItem>();
                    foreach(DCRCake17.ItemMap itemMap in this.model.topDecorationItemMap1)
                    {
                        var deco = Container.instance.Instantiate<ReceiverItem>();
                        deco = this.SetupSpriteWithModelItem(deco, itemMap);
                        deco.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                        deco.Disable();
                        // Receivers whose Index is 99 are drawn 10% larger, so a scale of 1
                        // becomes 1.1.
                        if(deco.Index == 99)
                        {
                            deco.scale *= 1.1f;
                        }
                        this.decorations.Add(deco);
                    }
                }).
				WaitForResult(()=>{
					return this.isFinishTopDecorationPart;
				}).
				Add(()=>{
					this.FadeOutSynchronaizedAnimationComponents();
                    this.SynchronaizedAnimationComponents = null;
                    // The reset is needed because the second top phase waits on the same flag;
                    // left true, its WaitForResult would pass at once.
                    this.isFinishTopDecorationPart = false;
				}).
                Add(()=>{
                    ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02");
                }).
    Wait(2f).
                Add(()=>{
                    this.SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    var background = Container.instance.Instantiate<SenderItemsBackground>();
                    this.SynchronaizedAnimationComponents.Add(background);
                    foreach(DCRCake17.Item item in this.model.topDecorationItems2)
                    {
                        var deco = Container.instance.Instantiate<SenderItem>();
                        deco = this.SetupSpriteWithModelItem(deco, item);
                        deco.DidDragDecorationItem = this.DecorateTop;
                        this.SynchronaizedAnimationComponents.Add(deco);
                    }
                    this.FadeInSynchronaizedAnimationComponents();
                }).
                Add(()=>{
                    // Replaces the first phase's list, so DecorateTop and
                    // CheckEnableTopDecorations now see only these receivers.
                    this.decorations = new List<ReceiverItem>();
                    foreach(DCRCake17.ItemMap itemMap in this.model.topDecorationItemMap2)
                    {
                        var deco = Container.instance.Instantiate<ReceiverItem>();
                        deco = this.SetupSpriteWithModelItem(deco, itemMap);
                        deco.DidEnableDecoSprite = this.CheckEnableTopDecorations;
                        deco.Disable();
                        this.decorations.Add(deco);
                    }
                }).
                WaitForResult(()=>{
                    return this.isFinishTopDecorationPart;
                }).
                Add(()=>{
                    this.FadeOutSynchronaizedAnimationComponents();
                    this.SynchronaizedAnimationComponents = null;
                }).
                Add(()=>{
                    ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03");
                }).

                Wait(2f).
                // 横章
                Add(()=>{
                    this.SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    var background = Container.instance.Instantiate<SenderItemsBackground>();
                    this.SynchronaizedAnimationComponents.Add(background);
                    foreach(DCRCake17.Item item in this.model.sideDecorationItems)
                    {
                        this.sideDeco = Container.instance.Instantiate<FixedSenderItem>();
                        sideDeco = this.SetupSpriteWithModelItem(sideDeco, item);
                        // Each side sender moves rightward with a drag threshold of 50 and reports
                        // to DecorateSash instead of DecorateTop.
                        this.sideDeco.direction = FixedSenderItem.Direction.Right;
                        sideDeco.thresouldDragDistance = 50f;
                        sideDeco.DidDragFixedDecorationItem = this.DecorateSash;
                        this.SynchronaizedAnimationComponents.Add(sideDeco);
                    }
                    FadeInSynchronaizedAnimationComponents();
                }).
                Add(()=>{
                    this.sideDecorations = new List<ReceiverItem>();
                    foreach(DCRCake17.ItemMap itemMap in this.model.sideDecorationItemMap)
                    {
                        var deco = Container.instance.Instantiate<ReceiverItem>();
                        deco = this.SetupSpriteWithModelItem(deco, itemMap);
                        deco.DidEnableDecoSprite = this.CheckEnableSideDecorations;
                        // Unlike the top receivers, these are not passed to Disable(), so they
                        // keep whatever state SetupSpriteWithModelItem leaves them in.
                        this.sideDecorations.Add(deco);
                    }
                }).
                Wait(1.5f).


                WaitForResult(()=>{
                    return this.isFinishSideDecorationPart;
                }).
                Add(()=>{
                    this.FadeOutSynchronaizedAnimationComponents();
                    this.SynchronaizedAnimationComponents = null;
                    // Hides the sample shown in PrepareDecoration by setting its alpha to 0.
                    this.HideDcorationSample();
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
        /// matches at (0,0) and (150,50) gives about 111.8 and 50, so the second wins; a match at
        /// (300,0) is about 206.2 away and is rejected.
        /// </summary>
        private void DecorateTop(SenderItem decorationItem, Vector2 position)
        {
            const float hitRange = 200f;

            float diffX = 0f;
            float diffY = 0f;
            float diff = 0f;
            float diffNear = float.MaxValue;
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

            if(nearReceiver != null)
            {
                // On a hit the receiver animates in from the drop point; a miss changes nothing
                // and plays no sound.
                nearReceiver.SuccessMoveFrom(position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            }
        }

        private void DecorateCreamPattern(FixedSenderItem docorationItem)
        {
            ReceiverItem receiver = null;
            foreach(ReceiverItem search in this.decorations)
            {
                if(search.state == ReceiverItem.State.Enable)
                {
                    continue;
                }
                if(search.Identifier != docorationItem.Identifier)
                {
                    continue;
                }
                receiver = search;
            }
            if(receiver == null)
            {
                return;
            }
            receiver.SuccessFadeIn();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
        }
        
        /// <summary>
        /// Any side sender's drag fills sideDecorations[0], whichever sender fired, so the side map
        /// must yield at least one receiver or the index throws.
        /// </summary>
        private void DecorateSash(FixedSenderItem fixedDecorationItem)
        {
            this.sideDecorations[0].Success();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }


        /// <summary>
        /// Raises the top flag only when no receiver in the current decorations list is Disable.
        /// For example, four receivers with one still Disable keep the flag false.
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

        /// <summary>
        /// Same rule for the side part: only a receiver still Disable holds back
        /// isFinishSideDecorationPart.
        /// </summary>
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

        /// <summary>
        /// Parents the thumbnail to the sample background and keeps both in fields so
        /// HideDcorationSample can reach them later.
        /// </summary>
        private void ShowDecorationSample()
        {
            this.background = Container.instance.Instantiate<SampleBackground>();
            this.thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            this.thumbnail.transform.SetParent(this.background.transform);
            this.SetupSpriteWithModelItem(this.thumbnail , this.model.sampleThumbnail);
        }
        /// <summary>
        /// Relies on ShowDecorationSample having run, since it sets both fields.
        /// </summary>
        private void HideDcorationSample()
        {
            background.alpha = 0f;
            thumbnail.alpha = 0f;
        }
        private FixedSenderItem SetupCreamPatternDecoration(AbstractDecoration.AbstractSenderItem item)
        {
            var deco = Container.instance.Instantiate<FixedSenderItem>();
            deco = this.SetupSpriteWithModelItem(deco, item);
            deco.direction = FixedSenderItem.Direction.SingleTap;
            deco.alpha = 0f;
            deco.DidFingerUpDecorationItem = this.DecorateCreamPattern;
            return deco;
        }

        /// <summary>
        /// Creates the sponge with this.Instantiate rather than the Container and keeps no
        /// reference to it.
        /// </summary>
        private void ShowSponge()
        {
            var sponge = this.Instantiate<Sponge>();
            this.SetupSpriteWithModelItem(sponge, this.model.sponge);
        }
    }
}
