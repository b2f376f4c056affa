/*
 * Runs a cake-decorating activity in which preparation shows the sample picture and stacks sponge
 * layers, and execution runs two rounds of top decoration. Each round fills
 * SynchronaizedAnimationComponents with a tray background and draggable sender items, then creates
 * receiver slots from the model. Senders and receivers are both tagged with the model's itemType
 * as Identifier so that drops can be matched. The sequence waits until CheckEnableTopDecorations
 * raises isFinishTopDecorationPart. A default receiver is shown already filled at the start and
 * never takes part in completion.
 */
#pragma warning disable 0108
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
	public class Cake19Controller : AbstractDecorationController
	{
		public Models.Pavilion01.Decoration.DCRCake19 model;

		public FingerNavigation fingerNavigation;

		/// <summary>
		/// Set when every receiver of the current round is Enable. It is cleared at the start of
		/// round two, before that round's receivers are built.
		/// </summary>
		public bool isFinishTopDecorationPart;

		private SampleBackground background;

		private SampleThumbnail thumbnail;

		private SenderItem topDeco;

		public List<ReceiverItem> topDecorations;

		#region AbstractDecorationController

		public override void PrepareDecoration()
		{
			model = new DCRCake19();

			sequence.InitOrLoad("perpareDecoration").Add(()=>
			{ 
				background = Container.instance.Instantiate<SampleBackground>();

				thumbnail = Container.instance.Instantiate<SampleThumbnail>();
				thumbnail.transform.SetParent(background.transform);

				SetupSpriteWithModelItem<SampleThumbnail>(
					thumbnail, 
					model.sampleThumbnail
				);
			}).Add(()=>
			{ 
				foreach(var item in model.spongeList)
				{
					var sponge = Instantiate<Sponge>();
					// Each sponge's sorting order comes from its model depth, so layers draw by
					// depth rather than by list order. The cast requires every spongeList entry to
					// be a DCRCake19.Sponge.
					sponge.sortingOrder = ((Models.Pavilion01.Decoration.DCRCake19.Sponge)item).depth;

					SetupSpriteWithModelItem(
						sponge,
						item
					);
				}

				// The flag is raised in the same step as the sponges, before the step that plays
				// the guide voice.
				isFinishPrepare = true;			

			}).Add(() => 
			{
				ResourceLoader
					.instance
					.PlayVoice ("Pavilion01/Decoration/VO_guide_15");

			}).Run();
		}

		public override void ExecuteDecoration()
		{
			sequence.InitOrLoad("executeDecoration").Add(()=>
			{ 
				
				var itemBackground = Container.instance.Instantiate<SenderItemsBackground>();

				SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
				SynchronaizedAnimationComponents.Add(itemBackground);
				
				foreach(var item in model.topDecorationItems)
				{
					topDeco = Container.instance.Instantiate<SenderItem>();
					topDeco = SetupSpriteWithModelItem(topDeco, item);
					topDeco.Identifier = item.itemType;
					// Round-one items are halved after the model item is applied. Round-two items
					// are not rescaled.
					topDeco.scale *=0.5f;

					topDeco.DidDragDecorationItem = DecorateTop;
					SynchronaizedAnimationComponents.Add(topDeco);
				}

				FadeInSynchronaizedAnimationComponents();

			}).Add (() => {

				topDecorations = new List<ReceiverItem>();

				// The default receiver is filled at once through Success and gets the empty
				// CheckNothing callback. It is not added to topDecorations, so it cannot affect
				// completion.
				var nothingReceiver = Container.instance.Instantiate<ReceiverItem>();
				nothingReceiver = SetupSpriteWithModelItem(nothingReceiver, model.defaultItem);
				nothingReceiver.DidEnableDecoSprite = CheckNothing;
				nothingReceiver.Success ();

				foreach(var itemMap in model.topDecorationItemMap)
				{
					var receiver = Container.instance.Instantiate<ReceiverItem>();
					receiver = SetupSpriteWithModelItem(receiver, itemMap);

					receiver.DidEnableDecoSprite = CheckEnableTopDecorations;
					receiver.Identifier = itemMap.itemType;
					receiver.Disable();

					topDecorations.Add(receiver);

				}
			}).Wait (1.5f).WaitForResult(()=> 
			{
				return isFinishTopDecorationPart;
			}).Add (() => 
			{
				ResourceLoader
					.instance
					.PlayVoice ("Pavilion01/Decoration/VO_guide_02");
			}).Add(()=>
			{ 
				isFinishTopDecorationPart = false;
				// Fades out the round-one tray while SynchronaizedAnimationComponents still points
				// to it, then replaces the list for round two.
				FadeOutSynchronaizedAnimationComponents();

				var itemBackground = Container.instance.Instantiate<SenderItemsBackground>();
				SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
				SynchronaizedAnimationComponents.Add(itemBackground);
				
				foreach(var item in model.topDecorationItems2)
				{
					topDeco = Container.instance.Instantiate<SenderItem>();
					topDeco = SetupSpriteWithModelItem(topDeco, item);
					topDeco.Identifier = item.itemType;
					topDeco.DidDragDecorationItem = DecorateTop;
					SynchronaizedAnimationComponents.Add(topDeco);
				}

				FadeInSynchronaizedAnimationComponents();
				
			}).Add (() => {

				topDecorations = new List<ReceiverItem>();

				foreach(var itemMap in model.topDecorationItemMap2)
				{
					var receiver = Container.instance.Instantiate<ReceiverItem>();
					receiver = SetupSpriteWithModelItem(receiver, itemMap);

					receiver.DidEnableDecoSprite = CheckEnableTopDecorations;
					receiver.Identifier = itemMap.itemType;
					receiver.Disable();

					topDecorations.Add(receiver);
				}
			}).Wait (1.5f).WaitForResult(()=> 
			{
				return isFinishTopDecorationPart;
			}).Add(()=>
			{ 
				FadeOutSynchronaizedAnimationComponents();

				// After the last round, the sample is hidden by setting both alphas to zero.
				background.alpha = 0f;
				thumbnail.alpha = 0f;

			}).Wait (1.5f).Add(()=>
			{ 

				isFinishDecoration = true; 

			}).Run();
		}
		#endregion

		/// <summary>
		/// Fills only the single nearest matching receiver within 200 units, and skips receivers in
		/// Unlink state as well as Enable ones. For example, same-Identifier receivers at distances
		/// 150 and 80 lead to the one at 80 being filled, while a lone receiver at 250 is left
		/// unchanged.
		/// </summary>
		private void DecorateTop(SenderItem decorationItem, Vector2 position)
		{
			float x = 0;
			float y = 0;
			float distance = 0;

			float minDistance = float.MaxValue;

			float thresould = 200f;

			ReceiverItem maxTopping = null;

			foreach(var t in topDecorations)
			{
				x = position.x - t.position.x;
				y = position.y - t.position.y;

				distance = Mathf.Sqrt(x*x+y*y);

				if(t.Identifier != decorationItem.Identifier){
					continue;
				}

				if(t.state == ReceiverItem.State.Enable || t.state == ReceiverItem.State.Unlink){
					continue;
				}

				if(t.Identifier == decorationItem.Identifier && distance < thresould && distance < minDistance){
					minDistance = distance;
					maxTopping = t;
				}
			}

			if(maxTopping != null){
				maxTopping.Success();
				ResourceLoader.instance.PlaySE ("Pavilion01/Decoration/SE_sash_topping");
			}
		}

		/// <summary>
		/// Does nothing, so enabling the default receiver triggers no completion check.
		/// </summary>
		private void CheckNothing(ReceiverItem sprite)
		{
		}

		/// <summary>
		/// Every receiver must be Enable for the round to finish, so a receiver in Unlink or
		/// Nothing state keeps the round open.
		/// </summary>
		private void CheckEnableTopDecorations(ReceiverItem sprite)
		{
			var ischeck = true;

			foreach(var decoration in topDecorations)
			{
				if(decoration.state != ReceiverItem.State.Enable){
					ischeck = false;
				}
			}

			if(ischeck){
				isFinishTopDecorationPart = true;
			}
		}

	}
}
