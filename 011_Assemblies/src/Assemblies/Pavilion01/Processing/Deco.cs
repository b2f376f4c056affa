/*
 * Defines a draggable decoration sprite. Once the base Perform coroutine finishes, Perform
 * registers drag handlers and attaches a Draggable component. Each drag move is forwarded to
 * Container.instance. The sorting order rises to 15 when a drag begins and drops to 13 when it
 * ends. Setup places and layers the sprite from a z value, and RemoveCollision and
 * SetFullCollision toggle eventReceivable.
 */
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Processing
{
	public class Deco : Image, IAssemblySprite
	{
		// Variables.
		public int tagId;
		public bool isFullCollision = false;	// // 全ての範囲でコリジョンを反応させるか。
		private Draggable draggable;

		// Methods.
		public Deco ()
		{
			
		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			// Handlers are added only after the base Perform has completed, so they attach to a
			// fully performed sprite.
			AddEventHandler (EventTriggerType.Drag, OnDrag);
			AddEventHandler(EventTriggerType.BeginDrag, (PointerEventData eventData) =>{
				sortingOrder = 15;
			});
			AddEventHandler(EventTriggerType.EndDrag, EndDrag);

			// The Draggable reference is kept so that OnApplicationPause can cancel a drag that is
			// in progress.
			draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, true, null, null);
		}

		public void Setup (string spriteName, string spriteSheetName, float x, float y, int z)
		{
			this.name = spriteName;
            depth = z;
			sortingOrder = z;
            SetPos(x, y);
            this.spriteSheetName = spriteSheetName;
			imageName = spriteName;
			alpha = 1;
		}

		public void SetPos(float x, float y)
		{
			position = new Vector2 (x, y);
		}

        public void SetScaleRate(float rateX, float rateY)
        {
            scale = new Vector3(1f * rateX, 1f * rateY, scale.z);
        }
        
		/// <summary>
		/// Clears eventReceivable; SetFullCollision is the only method here that sets it back to
		/// true.
		/// </summary>
		public void RemoveCollision()
		{
			eventReceivable = false;
		}

		private void SetFullCollision()	// 完全にコリジョンを維持する。
		{
			eventReceivable = true;
		}

		void OnDrag(PointerEventData eventData)
		{
			Container.instance.DidFingerMoveDragDummy(eventData, this);
		}

		void EndDrag(PointerEventData eventData)
		{
			sortingOrder = 13;
		}

		/// <summary>
		/// Unity calls this on pause. A drag is cancelled only if the Draggable was attached, and
		/// the sorting order is then reset to 13 through EndDrag. Passing null is fine because
		/// EndDrag never reads its argument.
		/// </summary>
		public void OnApplicationPause(bool pauseStatus)
		{
			if (draggable != null)
				draggable.CancelDrag();
			EndDrag(null);
		}
	}
}
