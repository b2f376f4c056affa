/*
 * Base for decoration controllers. Subclasses implement PrepareDecoration and ExecuteDecoration.
 * The base offers shared enter and exit slides over a list of components that the subclass fills
 * in. It also has overloads that copy a model item's position, sprite sheet and image into an
 * image or item, plus the identifier, drag images, alpha or depth each type needs. The two public
 * flags are not set here.
 */
using System.Collections.Generic;

namespace Assemblies.Pavilion01.Decoration
{
	using ZennoVik.Assemblies.Core;
	using Models.Pavilion01.Decoration;
	using ZennoVik.Tweens;

	abstract public class AbstractDecorationController : ZennoVik.Assemblies.Core.Rect
	{
		/// <summary>
		/// Public progress flags that subclasses and callers read and write; nothing in this class
		/// changes them.
		/// </summary>
		public bool isFinishPrepare = false;
		public bool isFinishDecoration = false;

		/// <summary>
		/// Subclasses must assign this before either fade method runs, because foreach over a null
		/// list throws.
		/// </summary>
		protected List<ZennoVik.Assemblies.Core.Base> SynchronaizedAnimationComponents;

		/// <summary>
		/// デコレーションコントローラーを利用する前の準備処理.
		/// </summary>
		abstract public void PrepareDecoration();

		/// <summary>
		/// デコレーションシーケンスをスタート.
		/// </summary>
		abstract public void ExecuteDecoration();

		/// <summary>
		/// 入場演出
		/// </summary>
		protected void FadeInSynchronaizedAnimationComponents()
		{
			foreach (var item in SynchronaizedAnimationComponents)
			{
				// The move is relative: an item at x -600 ends at x 500 after one second.
				item.MoveToX(item.position.x + 1100.0f, 1.0f, EaseType.easeOutSine);
			}
		}

		/// <summary>
		/// 退場演出.
		/// </summary>
		protected void FadeOutSynchronaizedAnimationComponents()
		{
			foreach (var item in SynchronaizedAnimationComponents)
			{
				// The target is absolute, so every item ends at x -600 wherever it started.
				item.MoveToX(-600.0f, 1.0f, EaseType.easeOutSine);
			}
		}

		/// <summary>
		/// テクスチャを当てはめる共通処理.
		/// </summary>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <param name="sprite">Sprite.</param>
		/// <param name="item">Item.</param>
		protected T SetupSpriteWithModelItem<T>(T sprite, AbstractDecoration.AbstractItem item)
			where T : ZennoVik.Assemblies.Core.Image
		{
			sprite.position = item.position;
			sprite.spriteSheetName = item.spriteSheetName;
			sprite.imageName = item.imageName;

			return sprite;
		}

		/// <summary>
		/// Sender overload: besides the image data it also copies the identifier and the image used
		/// while dragging.
		/// </summary>
		protected SenderItem SetupSpriteWithModelItem(SenderItem senderItem, AbstractDecoration.AbstractSenderItem item)
		{
			senderItem.Identifier = item.itemType;
			senderItem.position = item.position;
			senderItem.spriteSheetName = item.spriteSheetName;
			senderItem.imageName = item.imageName;
			senderItem.draggingImageAtlas = item.draggingImageAtlas;
			senderItem.draggingImageName = item.draggingImageName;

			return senderItem;
		}

		protected SenderItem SetupSpriteWithModelItem(
			SenderItem senderItem,
			AbstractDecoration.AbstractSenderItem item,
			float alpha)
		{
			senderItem.Identifier = item.itemType;
			senderItem.position = item.position;
			senderItem.spriteSheetName = item.spriteSheetName;
			senderItem.imageName = item.imageName;
			senderItem.draggingImageAtlas = item.draggingImageAtlas;
			senderItem.draggingImageName = item.draggingImageName;
			senderItem.alpha = alpha;

			return senderItem;
		}

		/// <summary>
		/// Fixed-sender overload: it copies the identifier and image data but no drag images.
		/// </summary>
		protected FixedSenderItem SetupSpriteWithModelItem(FixedSenderItem senderItem, AbstractDecoration.AbstractSenderItem item)
		{
			senderItem.Identifier = item.itemType;
			senderItem.position = item.position;
			senderItem.spriteSheetName = item.spriteSheetName;
			senderItem.imageName = item.imageName;

			return senderItem;
		}

		protected FixedSenderItem SetupSpriteWithModelItem(
			FixedSenderItem senderItem,
			AbstractDecoration.AbstractSenderItem item,
			float alpha)
		{
			senderItem.Identifier = item.itemType;
			senderItem.position = item.position;
			senderItem.spriteSheetName = item.spriteSheetName;
			senderItem.imageName = item.imageName;
			senderItem.alpha = alpha;

			return senderItem;
		}

		protected ReceiverItem SetupSpriteWithModelItem(ReceiverItem receiverItem, AbstractDecoration.AbstractReceiverItem item)
		{
			receiverItem.Index = item.index;

			// NOTE: 同一水準の奥行き情報に重複パターン奥行き情報を足して、下位の階層は奥行き0にする.
			receiverItem.depth = receiverItem.depth + item.depth;

			// NOTE: Sorting orderに反映する為.
			receiverItem.sortingOrder = (int)receiverItem.depth + item.depth;

			receiverItem.Identifier = item.itemType;
			receiverItem.position = item.position;
			receiverItem.spriteSheetName = item.spriteSheetName;
			receiverItem.imageName = item.imageName;

			return receiverItem;
		}
	}
}
