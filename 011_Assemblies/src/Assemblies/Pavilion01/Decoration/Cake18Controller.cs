/*
 * Runs a cake-decorating activity in two phases. Preparation shows a sample picture over a
 * background and then the sponge. Execution leads the player through two rounds of top decoration
 * and then one round of side decoration. Each round fills the shared
 * SynchronaizedAnimationComponents list with a tray background and draggable sender items, builds
 * matching receiver slots from the model, and then blocks the sequence on a flag that the
 * receivers' enable callback raises. Drag callbacks route each drop to the receivers, and a top
 * drop also unlocks the next slot and reveals the next tray item.
 */
#pragma warning disable 0108
using System;
using System.Collections.Generic;

using UnityEngine;
using ZennoVik.Assemblies.Pavilion01.Scenes;
using UnityEngine.UI;
using ZennoVik.Libraries;
using ZennoVik.Utilities.AssetBundle;
using ZennoVik.Utilities.Pavilion;
using ZennoVik.Utilities.Linq;
using Models.Pavilion01.Decoration;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Framework.Logger;

namespace Assemblies.Pavilion01.Decoration
{
	public class Cake18Controller : AbstractDecorationController
	{
		public Models.Pavilion01.Decoration.DCRCake18 model;

		/// <summary>
		/// Raised by CheckEnableTopDecorations and polled by the sequence. It is cleared after the
		/// first top round so that the second round waits for its own completion.
		/// </summary>
		public bool isFinishTopDecorationPart;
		public bool isFinishSideDecorationPart;

		public FingerNavigation fingerNavigation;

		private SampleBackground background;
		private SampleThumbnail thumbnail;
		private FixedSenderItem sideDeco;

		private List<FixedSenderItem> creamPatternItems;

		/// <summary>
		/// Receivers of the current top round. The list is replaced at the start of each round, so
		/// DecorateTop and CheckEnableTopDecorations only see the active round.
		/// </summary>
		public List<ReceiverItem> decorations;
		public List<ReceiverItem> sideDecorations;

		private Rect decorationHitArea
		{
			get
			{
				return new Rect(-600, -800, 1200, 1000);
			}
		}

		#region AbstractDecorationController

		/// <summary>
		/// A fresh model is created first because both the sample and the sponge read from it.
		/// isFinishPrepare is set only in the step after both are shown.
		/// </summary>
		public override void PrepareDecoration()
		{
			model = new DCRCake18();

			sequence.InitOrLoad("perpareDecoration").Add(() => 
			{ 
				ShowDecorationSample();
			}).Add(()=>
			{			
				ShowSponge();
			}).Add(()=>
			{
				isFinishPrepare = true;
			}).Run();
		}

		/// <summary>
		/// Each Add step runs in order. WaitForResult steps hold the sequence until the player has
		/// completed a round, and Wait steps insert fixed pauses between voice lines, fades and
		/// rounds.
		/// </summary>
		public override void ExecuteDecoration()
		{
			sequence.InitOrLoad("executeDecoration").Add (() => 
			{
				ResourceLoader
					.instance
					.PlayVoice ("Pavilion01/Decoration/VO_guide_02");
			}).Add (() => 
			{
				SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
				var itemBackground = Container.instance.Instantiate<SenderItemsBackground>();
				SynchronaizedAnimationComponents.Add(itemBackground);

				foreach(var item in model.topDecorationItems)
				{
					var deco = Container.instance.Instantiate<SenderItem>();

					// Only first-round tray items are halved in scale, before the model item is
					// applied. Second-round items get no extra scaling.
					deco.scale *= 0.5f;

					deco = SetupSpriteWithModelItem(deco, item);

					deco.DidDragDecorationItem = DecorateTop;
					SynchronaizedAnimationComponents.Add(deco);
				}

				FadeInSynchronaizedAnimationComponents();
			}).Add (() => 
			{
				decorations = new List<ReceiverItem>();

				foreach(var itemMap in model.topDecorationItemMap)
				{
					var receiver = Container.instance.Instantiate<ReceiverItem>();
					receiver = SetupSpriteWithModelItem(receiver, itemMap);

					receiver.DidEnableDecoSprite = CheckEnableTopDecorations;
					// Receivers start Disabled, and the round counts as done once none of them
					// remains in that state.
					receiver.Disable();

					decorations.Add(receiver);

				}
			}).WaitForResult(() => 
			{
				return isFinishTopDecorationPart;
			}).Add(()=>
			{ 
				FadeOutSynchronaizedAnimationComponents();
				SynchronaizedAnimationComponents = null;
				// Resetting the flag here keeps the second round's WaitForResult from passing at
				// once on the value left by round one.
				isFinishTopDecorationPart = false;
			}).Add (() => 
			{
				SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
				var itemBackground = Container.instance.Instantiate<SenderItemsBackground>();
				SynchronaizedAnimationComponents.Add(itemBackground);

				foreach(var item in model.topDecorationItems2)
				{
					var deco = Container.instance.Instantiate<SenderItem>();

					deco = SetupSpriteWithModelItem(deco, item);

					deco.DidDragDecorationItem = DecorateTop;
					SynchronaizedAnimationComponents.Add(deco);
				}

				FadeInSynchronaizedAnimationComponents();
				
			}).Add (() => {
				decorations = new List<ReceiverItem>();

				foreach(var itemMap in model.topDecorationItemMap2)
				{
					var receiver = Container.instance.Instantiate<ReceiverItem>();
					receiver = SetupSpriteWithModelItem(receiver, itemMap);

					receiver.DidEnableDecoSprite = CheckEnableTopDecorations;
					receiver.Disable();

					decorations.Add(receiver);

				}
			}).WaitForResult(()=> 
			{
				return isFinishTopDecorationPart;
			}).Add(()=>
				{ 
					FadeOutSynchronaizedAnimationComponents();
					SynchronaizedAnimationComponents = null;

				}).Add(() => 
			{
				ResourceLoader
					.instance
					.PlayVoice ("Pavilion01/Decoration/VO_guide_01");
			}).Wait (2).Add (() => 
			{
				SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
				var itemBackground = Container.instance.Instantiate<SenderItemsBackground>();
				SynchronaizedAnimationComponents.Add(itemBackground);

				foreach(var item in model.sideDecorationItems)
				{
					sideDeco = Container.instance.Instantiate<FixedSenderItem>();
					sideDeco = SetupSpriteWithModelItem(sideDeco, item);
					sideDeco.direction = FixedSenderItem.Direction.BOTTOM;
					sideDeco.thresouldDragDistance = 50;
					sideDeco.DidDragFixedDecorationItem = DecorateSash;
					SynchronaizedAnimationComponents.Add(sideDeco);
				}

				FadeInSynchronaizedAnimationComponents();

			}).Add(() => 
			{	
				
				sideDecorations = new List<ReceiverItem>();

				foreach(var itemMap in model.sideDecorationItemMap)
				{
					var receiver = Container.instance.Instantiate<ReceiverItem>();

					receiver = SetupSpriteWithModelItem(receiver, itemMap);

					// Side receivers are not disabled here. CheckEnableSideDecorations therefore
					// judges them by whatever state they start in each time an enable callback
					// fires.
					receiver.DidEnableDecoSprite = CheckEnableSideDecorations;					

					sideDecorations.Add(receiver);
				}

			}).Wait(1.5f).WaitForResult(()=> 
			{
				return isFinishSideDecorationPart;
			}).Add(()=>
			{ 
				FadeOutSynchronaizedAnimationComponents();
				SynchronaizedAnimationComponents = null;
				HideDcorationSample();
			}).Wait(1.5f).Add(()=>
			{ 
				isFinishDecoration = true; 
			}).Run();
		}
		#endregion

		/// <summary>
		/// Handles a drop of a top sender item at the given position. Every receiver with the same
		/// Identifier that is not already Enable and lies within 200 units of the drop is filled,
		/// not only the nearest one. For example, a drop at (100, 50) with a receiver at (0, 0)
		/// gives sqrt(10000 + 2500) ≈ 111.8, which is under 200, so that receiver is filled.
		/// </summary>
		private void DecorateTop(SenderItem decorationItem, Vector2 position)
		{
			float x = 0;
			float y = 0;
			float distance = 0;

			float thresould = 200f;

			var maxTopping = new List<ReceiverItem>();


			foreach(var t in decorations)
			{
				x = position.x - t.position.x;
				y = position.y - t.position.y;

				distance = Mathf.Sqrt(x*x+y*y);

				if(t.Identifier != decorationItem.Identifier){
					continue;
				}

				if(t.state == ReceiverItem.State.Enable){
					continue;
				}

				if(t.Identifier == decorationItem.Identifier && distance < thresould){
					maxTopping.Add(t);
				}
			}

			if(maxTopping.Count > 0){

				foreach(var t in maxTopping){
					t.SuccessMoveFrom(position);
					ResourceLoader
						.instance
						.PlaySE ("Pavilion01/Decoration/SE_whipcream_topping");

					// Scans the list in order and switches the first Unlink receiver that directly
					// follows a receiver with the same Identifier to Nothing. The break limits
					// this to one slot per filled receiver.
					for(int i = 0; i<decorations.Count; i++){
						if(decorations[i].Identifier == t.Identifier && i+1 < decorations.Count){
							if(decorations[i+1].state == ReceiverItem.State.Unlink){
								decorations[i+1].state = ReceiverItem.State.Nothing;
								break;
							}
						}
					}

					// The exact type comparison means only plain SenderItem entries match. The
					// item directly after the first sender with the same Identifier gets alpha 1
					// if it is also a SenderItem. For example, with components [background, A, B],
					// filling an A receiver makes B fully visible.
					for(int i = 0; i<SynchronaizedAnimationComponents.Count; i++){
						if(SynchronaizedAnimationComponents[i].GetType() == typeof(SenderItem)){
							if(((SenderItem)SynchronaizedAnimationComponents[i]).Identifier == t.Identifier){
								if(i+1<SynchronaizedAnimationComponents.Count){
									if(SynchronaizedAnimationComponents[i+1].GetType() == typeof(SenderItem)){
										((SenderItem)SynchronaizedAnimationComponents[i+1]).alpha = 1;
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		private void DecorateCreamPattern(FixedSenderItem docorationItem)
		{
			ReceiverItem r = null;

			foreach(var d in decorations)
			{
				if(d.state == ReceiverItem.State.Enable){
					continue;
				}

				if(d.Identifier != docorationItem.Identifier){
					continue;
				}

				r = d;
			}

			if(r == null){
				return;
			}

			r.SuccessFadeIn();

			ResourceLoader
				.instance
				.PlaySE ("Pavilion01/Decoration/SE_whipcream_topping");
		}


		/// <summary>
		/// Any side drag fills only the first side receiver, whichever item was dragged. Indexing
		/// [0] throws if the model produced no side receivers.
		/// </summary>
		private void DecorateSash(FixedSenderItem fixedDecorationItem)
		{
			sideDecorations[0].Success();
			ResourceLoader
				.instance
				.PlaySE ("Pavilion01/Decoration/SE_sash_topping");
		}

		/// <summary>
		/// Runs whenever a top receiver is enabled. It sets the flag once no receiver in the
		/// current round is Disable, so receivers in Unlink or Nothing state do not hold the round
		/// open.
		/// </summary>
		private void CheckEnableTopDecorations(ReceiverItem sprite)
		{
			var ischeck = true;

			foreach(var decoration in decorations)
			{
				if(decoration.state == ReceiverItem.State.Disable){
					ischeck = false;
				}
			}

			if(ischeck){
				isFinishTopDecorationPart = true;
			}
		}

		private void CheckEnableSideDecorations(ReceiverItem sprite)
		{
			var ischeck = true;

			foreach(var decoration in sideDecorations)
			{
				if(decoration.state == ReceiverItem.State.Disable){
					ischeck = false;
				}
			}

			if(ischeck){
				isFinishSideDecorationPart = true;
			}
		}

		private void ShowDecorationSample()
		{
			background = Container.instance.Instantiate<SampleBackground>();

			thumbnail = Container.instance.Instantiate<SampleThumbnail>();
			thumbnail.transform.SetParent(background.transform);

			SetupSpriteWithModelItem<SampleThumbnail>(
				thumbnail, 
				model.sampleThumbnail
			);

		}

		/// <summary>
		/// Hides both sample objects by setting their alpha to zero; the thumbnail is parented to
		/// the background.
		/// </summary>
		private void HideDcorationSample(){
			background.alpha = 0f;
			thumbnail.alpha = 0f;
		}

		private void ShowSponge()
		{
			var sponge = Instantiate<Sponge>();

			SetupSpriteWithModelItem(
				sponge,
				model.sponge
			);
		}
	}
}
