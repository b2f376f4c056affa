/*
 * Lets the user drag a Rect assembly horizontally, vertically or freely, and clamps the total
 * offset per direction using MovableAmount. The factory registers the BeginDrag, Drag and EndDrag
 * handlers on the target. BeginDrag claims the first pointer and records the start position. Drag
 * converts that pointer to world space through the root 2D camera and moves the transform by the
 * delta since the last point. After moving, it copies the rect's anchored position back into the
 * target. EndDrag and CancelDrag restore the start position only when rewind is enabled.
 * beforeOnDrag can veto single drag events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Sounds;

namespace ZennoVik.Behaviours
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Draggable : Base
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public enum DragType
		{
			Vertical,
			Horizontal,
			Both
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public delegate bool BeforeOnDrag();
		public delegate void AfterOnDrag();

		//--------------------------------------------------------------------------------------------------------------------------
		public struct MovableAmount
		{
			/// <summary>
			/// Used as "no limit". The constructor negates left and down, so those become
			/// -float.MaxValue.
			/// </summary>
			public const float UNLIMITED = float.MaxValue;
			public float left;
			public float up;
			public float right;
			public float down;

			public MovableAmount(float left, float up, float right, float down)
			{
				// Left and down are stored negated, so every limit is a signed offset. Example:
				// MovableAmount(50, 0, 50, 0) allows x in [-50, 50] and y in [0, 0].
				this.left = -1.0f * left;
				this.up = up;
				this.right = right;
				this.down = -1.0f * down;
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private Draggable.DragType dragType;
		private ZennoVik.Assemblies.Core.Rect targetComponent;
		private bool isRewindAtEnd;
		/// <summary>
		/// Set by CancelDrag so that later Drag events are ignored until the pointer ends or a new
		/// drag begins.
		/// </summary>
		private bool isCancel;
		public Draggable.BeforeOnDrag beforeOnDrag;
		public Draggable.AfterOnDrag afterOnDrag;

		//--------------------------------------------------------------------------------------------------------------------------
		private IList<int> pointerIdList = new List<int>();
		/// <summary>
		/// Recorded in the target component's position space, not transform space, because EndDrag
		/// restores it through targetComponent.position.
		/// </summary>
		private Vector3 firstPosition = Vector3.zero;
		private Vector3 currentDragPoint = Vector3.zero;
		/// <summary>
		/// Zero stands for "no previous point"; the first Drag event after BeginDrag only records a
		/// point and does not move.
		/// </summary>
		private Vector3 lastDragPoint = Vector3.zero;
		/// <summary>
		/// Running offset in world units that is checked against the limits. It is reset only on a
		/// rewinding EndDrag, so without rewind the limits apply to the total movement across all
		/// drags.
		/// </summary>
		private Vector2 movedAmount = Vector2.zero;
		private MovableAmount _movableAmount;

		//--------------------------------------------------------------------------------------------------------------------------
		public Draggable() { }

		public Draggable.MovableAmount movableAmount
		{
			get
			{
				return _movableAmount;
			}
			set
			{
				_movableAmount = value;
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public static Draggable AddComponentTo(ZennoVik.Assemblies.Core.Rect assembly
			, Draggable.DragType dragType = DragType.Both
			, bool isRewindAtEnd = false
			, Draggable.BeforeOnDrag beforeOnDrag = null
			, Draggable.AfterOnDrag afterOnDrag = null)
		{
			Draggable draggable = assembly.gameObject.AddComponent<Draggable>();
			draggable.assembly = assembly;
			draggable.targetComponent = assembly;
			draggable.dragType = dragType;
			draggable.isRewindAtEnd = isRewindAtEnd;
			draggable.beforeOnDrag = beforeOnDrag;
			draggable.afterOnDrag = afterOnDrag;
			// The default allows unlimited travel in every direction. Assign movableAmount
			// afterwards to restrict it.
			draggable._movableAmount = new MovableAmount(float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue);
			draggable.targetComponent.AddEventHandler(EventTriggerType.Drag, draggable.OnDrag);
			draggable.targetComponent.AddEventHandler(EventTriggerType.BeginDrag, draggable.OnBeginDrag);
			draggable.targetComponent.AddEventHandler(EventTriggerType.EndDrag, draggable.OnEndDrag);

			return draggable;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private void OnBeginDrag(PointerEventData eventData)
		{
			// A second pointer that starts while one is tracked is ignored, so the first finger
			// keeps control.
			if (pointerIdList.Count == 0)
			{
				pointerIdList.Add(eventData.pointerId);
				lastDragPoint = Vector3.zero;
				firstPosition = targetComponent.position;
				isCancel = false;
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private void OnDrag(PointerEventData eventData)
		{
			if (!_isActive) return;
			if (isCancel) return;
			// A false result from beforeOnDrag skips this event entirely, including afterOnDrag.
			if (beforeOnDrag != null && !beforeOnDrag())
			{
				return;
			}

			if (pointerIdList.Count == 1 && pointerIdList[0] != eventData.pointerId)
			{
				pointerIdList.Remove(eventData.pointerId);
			}

			// Only the tracked pointer moves the target. Other pointers fall through to the
			// afterOnDrag call.
			if (pointerIdList.Count == 1 && pointerIdList[0] == eventData.pointerId)
			{
				currentDragPoint = Root.currentRoot.camera2D.ScreenToWorldPoint(eventData.position);

				// Without a previous point, or without movement since the last event, no delta is
				// applied.
				if (lastDragPoint != Vector3.zero && currentDragPoint != lastDragPoint)
				{
					switch (this.dragType)
					{
					case DragType.Horizontal:
					{
						// Clamp example: left limit -50, movedAmount.x -40, delta -20 gives -60,
						// which is past the limit. The transform moves only by -10 and
						// movedAmount.x becomes exactly -50.
						if (movedAmount.x + (currentDragPoint.x - lastDragPoint.x) < movableAmount.left)
						{
							transform.position = new Vector3(transform.position.x + (movableAmount.left - movedAmount.x), transform.position.y, transform.position.z);
							movedAmount.x = movableAmount.left;
						}
						else if (movedAmount.x + (currentDragPoint.x - lastDragPoint.x) > movableAmount.right)
						{
							transform.position = new Vector3(transform.position.x + (movableAmount.right - movedAmount.x), transform.position.y, transform.position.z);
							movedAmount.x = movableAmount.right;
						}
						else
						{
							transform.position = new Vector3(transform.position.x + (currentDragPoint.x - lastDragPoint.x), transform.position.y, transform.position.z);
							movedAmount.x += (currentDragPoint.x - lastDragPoint.x);
						}
					}
						break;
					case DragType.Vertical:
					{
						// The same three-way clamp as the horizontal case, on y: down is the lower
						// limit and up the upper limit.
						if (movedAmount.y + (currentDragPoint.y - lastDragPoint.y) < movableAmount.down)
						{
							transform.position = new Vector3(transform.position.x, transform.position.y + (movableAmount.down - movedAmount.y), transform.position.z);
							movedAmount.y = movableAmount.down;
						}
						else if (movedAmount.y + (currentDragPoint.y - lastDragPoint.y) > movableAmount.up)
						{
							transform.position = new Vector3(transform.position.x, transform.position.y + (movableAmount.up - movedAmount.y), transform.position.z);
							movedAmount.y = movableAmount.up;
						}
						else
						{
							transform.position = new Vector3(transform.position.x, transform.position.y + (currentDragPoint.y - lastDragPoint.y), transform.position.z);
							movedAmount.y += (currentDragPoint.y - lastDragPoint.y);
						}
					}
						break;
					case DragType.Both:
					{
						// Holds absolute target coordinates, not deltas, so that x and y are
						// clamped separately and written in a single assignment.
						Vector2 fixedAmount = Vector2.zero;

						if (movedAmount.x + (currentDragPoint.x - lastDragPoint.x) < movableAmount.left)
						{
							fixedAmount.x = transform.position.x + (movableAmount.left - movedAmount.x);
							movedAmount.x = movableAmount.left;
						}
						else if (movedAmount.x + (currentDragPoint.x - lastDragPoint.x) > movableAmount.right)
						{
							fixedAmount.x = transform.position.x + (movableAmount.right - movedAmount.x);
							movedAmount.x = movableAmount.right;
						}
						else
						{
							fixedAmount.x = transform.position.x + (currentDragPoint.x - lastDragPoint.x);
							movedAmount.x += (currentDragPoint.x - lastDragPoint.x);
						}

						if (movedAmount.y + (currentDragPoint.y - lastDragPoint.y) < movableAmount.down)
						{
							fixedAmount.y = transform.position.y + (movableAmount.down - movedAmount.y);
							movedAmount.y = movableAmount.down;
						}
						else if (movedAmount.y + (currentDragPoint.y - lastDragPoint.y) > movableAmount.up)
						{
							fixedAmount.y = transform.position.y + (movableAmount.up - movedAmount.y);
							movedAmount.y = movableAmount.up;
						}
						else
						{
							fixedAmount.y = transform.position.y + (currentDragPoint.y - lastDragPoint.y);
							movedAmount.y += (currentDragPoint.y - lastDragPoint.y);
						}

						transform.position = new Vector3(fixedAmount.x, fixedAmount.y, transform.position.z);
					}
						break;
					}

					// The transform was moved directly, so the target's own position is synced
					// from the rect's anchored position to keep the two consistent.
					targetComponent.position = targetComponent.rect.anchoredPosition;
				}

				// Updated even when no movement was applied, so the next delta is measured from
				// this event.
				lastDragPoint = currentDragPoint;
			}

			// Runs after every event that passed the active, cancel and veto checks, whether or
			// not this pointer moved the target.
			if (afterOnDrag != null) this.afterOnDrag();
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private void OnEndDrag(PointerEventData eventData)
		{
			// The pointer is released and the cancel state cleared even while inactive, so a later
			// drag can begin normally.
			pointerIdList.Remove(eventData.pointerId);
			isCancel = false;

			if (!_isActive) return;

			EndDrag();
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void CancelDrag()
		{
			// Only acts while a drag is tracked. Without rewind the pointer stays in the list
			// until its OnEndDrag arrives.
			if (pointerIdList.Count > 0)
			{
				isCancel = true;
				EndDrag();
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		private void EndDrag()
		{
			// Without rewind, ending a drag leaves the target where it was dropped and keeps
			// movedAmount.
			if (isRewindAtEnd)
			{
				targetComponent.position = firstPosition;
				movedAmount = Vector2.zero;
				// Replacing the list drops the tracked pointer. A later OnEndDrag for that pointer
				// then removes nothing.
				pointerIdList = new List<int>();
			}
		}
	}
}
