using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Managers;
using Models.Pavilion01;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	/// <summary>
	/// A tray item the child drags onto the cake. A drop is reported through DidDragDecorationItem.
	/// </summary>
	public class SenderItem : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		private const float InactiveSpriteAlpha = 0.75f;
		private const float ActiveSpriteAlpha = 1.0f;
		private const float HiddenSpriteAlpha = 0f;

		public int Identifier;
		public bool isActive = true;

		public delegate void DecorationItemDelegate(SenderItem decorationItem, Vector2 position);
		public DecorationItemDelegate DidDragDecorationItem;

		private DraggableSprite draggableSprite;
		private string defaultImageAtlas;
		private string defaultImageName;
		public string draggingImageAtlas;
		public string draggingImageName;
		private Draggable draggable;

		private Vector3 defaultScale;
		private int defaultSortingOrder;

		public SenderItem () : base ()
		{
			
		}

		public override void Prepare()
		{
			base.Prepare ();
			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The resting image is saved here so that pointer-up can restore it after the dragging
			// image is shown.
			defaultImageAtlas = this.spriteSheetName;
			defaultImageName = this.imageName;

			this.AddEventHandler (EventTriggerType.PointerEnter, (eventData) => {
				// Raising the sorting order draws the hovered item above its neighbours. Pointer
				// exit restores the saved order.
				this.sortingOrder += 50;
				

				// Only some cake types enlarge on hover, and only items whose Identifier is within
				// the listed limit. For example, Cake19 doubles items 1 to 8. Cake types not
				// listed keep their scale.
				switch(Models.Pavilion01.Cake.instance.cakeType)
                {
					case Enumerates.CakeType.Cake12:
						if (this.Identifier == 1) this.scale = defaultScale * 2;
                        break;

					case Enumerates.CakeType.Cake18:
						if (this.Identifier <= 2) this.scale = defaultScale * 2;
						break;

					case Enumerates.CakeType.Cake19:
						if (this.Identifier <= 8) this.scale = defaultScale * 2;
						break;

					case Enumerates.CakeType.Cake23:
						if (this.Identifier <= 1) this.scale = defaultScale * 2;
						break;

					case Enumerates.CakeType.Special:
						this.scale = defaultScale * 1.5f;
						break;
                }
			});

			this.AddEventHandler (EventTriggerType.PointerExit, (eventData) => {
				this.sortingOrder = defaultSortingOrder;
				this.scale = defaultScale;
			});

			this.AddEventHandler (EventTriggerType.PointerDown, OnPointerDown);
			this.AddEventHandler (EventTriggerType.PointerUp, OnPointerUp);

			// The handlers above read these defaults only when pointer events fire, so capturing
			// them after registration is enough.
			defaultScale = this.scale;
			defaultSortingOrder = this.sortingOrder;
		}

		public void Activate()
		{
			this.isActive = true;
			this.alpha = ActiveSpriteAlpha;
		}

		public void ActivateAndHide()
		{
			this.isActive = true;
			this.alpha = HiddenSpriteAlpha;
		}

		public void Inactivate()
		{
			this.isActive = false;
			this.alpha = InactiveSpriteAlpha;
		}

		public void InactivateAndHide()
		{
			this.isActive = false;
			this.alpha = HiddenSpriteAlpha;
		}

		protected void OnPointerDown(PointerEventData eventData)
		{
			// Multi-touch presses are ignored so that a second finger cannot start another drag.
			if(Input.touchCount > 1) return;
			// Any leftover drag copy is removed so that only one exists at a time.
			if (draggableSprite != null) {
				Destroy (draggableSprite.gameObject);
			}
			this.InstantiateDragObject(eventData);
			if (draggingImageAtlas != null) {
				this.spriteSheetName = draggingImageAtlas;
			}
			if (draggingImageName != null) {
				this.imageName = draggingImageName;
			}
		}

		protected void OnPointerUp(PointerEventData eventData)
		{
			if (draggableSprite != null) {
				Destroy (draggableSprite.gameObject);
				this.TransferDidDragDecorationItem ();
			}
			this.spriteSheetName = defaultImageAtlas;
			this.imageName = defaultImageName;
		}

		private void InstantiateDragObject(PointerEventData eventData)
		{
			// Inactive items, or items that no one listens to for drops, never start a drag.
			if (!isActive) {
				return;
			}
			if (DidDragDecorationItem == null) {
				return;
			}

			draggableSprite = Container.instance.Instantiate<DraggableSprite> ();
			// ローカル座標を直で設定すると，AssemblyのPivotの位置に合わせた座標になってしまうので
			draggableSprite.position = new Vector2(this.transform.localPosition.x, this.transform.localPosition.y);
			draggableSprite.spriteSheetName = this.spriteSheetName;
			draggableSprite.imageName = this.imageName;
			draggableSprite.scale = this.scale;

			// For Cake21 and Cake22, the tray item grows by 1.25 while the drag copy is reset to
			// unit scale.
			if (Models.Pavilion01.Cake.instance.cakeType == Enumerates.CakeType.Cake21 || Models.Pavilion01.Cake.instance.cakeType == Enumerates.CakeType.Cake22)
			{
				if (this.Identifier != -1)
                {
					this.scale *= 1.25f;
					draggableSprite.scale = Vector3.one;
                }
			}

			this.sortingOrder += 25;

			if (draggable == null) {
				this.draggable = Draggable.AddComponentTo (this, Draggable.DragType.Both, true);
			}
		}

		private void TransferDidDragDecorationItem()
		{
			// The reported position is shifted left by half the container width, so a drop at the
			// centre of the container reads as x = 0.
			this.DidDragDecorationItem(this, this.position - (new Vector2(Container.instance.size.x / 2f, 0)));
			this.scale = this.defaultScale;
			this.sortingOrder = this.defaultSortingOrder;
			Destroy (draggableSprite.gameObject);
		}

		public void OnApplicationPause(bool pauseState)
		{
			// Pausing mid-drag cancels the drag and runs the pointer-up path, so the item does not
			// stay enlarged or raised.
			if (draggable != null) 
			{
				draggable.CancelDrag ();
				this.OnPointerUp (null);
				this.sortingOrder = this.defaultSortingOrder;
				this.scale = this.defaultScale;
			}
		}
	}
}
