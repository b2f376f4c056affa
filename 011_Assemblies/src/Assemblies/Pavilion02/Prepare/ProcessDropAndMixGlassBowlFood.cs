/*
 * One draggable food item of the glass bowl panel, coordinated through flags on the shared
 * ProcessDropAndMix singleton. Prepare waits for a food type, then sets the sprite and vertical
 * offset. Perform records the item's root-relative position and attaches the drag handlers.
 * Activate must run before Deactivate or a pause, because it creates the components those use.
 * isDraggingFood allows only one food to be dragged at a time.
 */
using Models.Pavilion02;

using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

using ZennoVik;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Prepare
{
	public class ProcessDropAndMixGlassBowlFood : Image, IAssemblySprite
	{
		private Food.Type _type = Food.Type.Unknown;
		public Food.Type type
		{
			get
			{
				return this._type;
			}
			set
			{
				if (this._type != value)
				{
					this._type = value;
				}
			}
		}

		private Vector3 _localPositionFromRoot;
		public Vector3 localPositionFromRoot
		{
			get
			{
				return this._localPositionFromRoot;
			}
			set
			{
				if (this._localPositionFromRoot != value)
				{
					this._localPositionFromRoot = value;
				}
			}
		}

		private Draggable draggable;
		private Penetratable penetratable;

		public override void Prepare ()
		{
			base.Prepare ();
			
			// Returns false while the type is still Unknown, so this step cannot succeed until the
			// panel assigns a type.
			this.onPrepareDelegateList.Add(() => {
				if (this.type == Food.Type.Unknown)
				{
						return false;
				}
				
				// The sprite is food_ plus the lowercased enum name. Each type sits 400 units
				// below the previous one, so type index 2 places the item 800 lower.
				this.imageName = "food_{0}".Sprintf(this.type.ToString().ToLower());
				this.position = new Vector2(
					this.position.x,
					this.position.y - 400f * (int)this.type
				);
				
				return true;
			});
		}
		
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			Vector3 localPosition = this.gameObject.GetLocalPositionFromRoot();
			this.localPositionFromRoot = new Vector3(localPosition.x, localPosition.y, localPosition.z);
			
			this.AddEventHandler(EventTriggerType.BeginDrag, this.OnBeginDrag);
			this.AddEventHandler(EventTriggerType.EndDrag, this.OnEndDrag);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			if (ProcessDropAndMix.instance.isDraggingFood)
			{
				return;
			}
			ProcessDropAndMix.instance.isDraggingFood = true;
			
			this.sortingOrder++;
			this.StopPumpAnimation();
			
			ProcessDropAndMix.instance.HideSignForPutInBowl();
		}
		
		public void OnEndDrag(PointerEventData eventData)
		{
			if (!ProcessDropAndMix.instance.isDraggingFood)
			{
				return;
			}
			// Once a drop into the bowl has begun, the drag flag, the raised sorting order and the
			// stopped pump are all left unchanged.
			if (ProcessDropAndMix.instance.isDroppingFood)
			{
				return;
			}
			ProcessDropAndMix.instance.isDraggingFood = false;
			
			this.sortingOrder--;
			this.StartPumpAnimation();
			
			ProcessDropAndMix.instance.ShowSignForPutInBowl();
		}

		public void Activate()
		{
			this.eventReceivable = true;

			this.draggable = Draggable.AddComponentTo(this);
			this.penetratable = Penetratable.AddComponentTo(
				this,
				Penetratable.PenetrateFlags.PointerUp,
				(target, eventData, penetratedFlags) => {
                    if (ProcessDropAndMix.instance.isDroppingFood)
                    {
                        this.Deactivate();
                    }
				}
			);
		}
		
		public void Deactivate()
		{
			this.eventReceivable = false;
			
			this.penetratable.isActive = false;
			this.draggable.isActive = false;
		}

		public void StartPumpAnimation()
		{	
			this.scale = Vector3.one;
			
			// Resets scale so a restart begins at 1: pause 1 s, grow to 1.2 over 1 s, pause 1 s,
			// shrink back over 1 s.
			this.sequence.InitOrLoad("PumpAnimation", true)
				.Wait(1f)
				.ScaleTo(this, Vector3.one * 1.2f, 1f, EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none)
				.Wait(1f)
				.ScaleTo(this, Vector3.one, 1f, EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none)
				.Run();
		}

		public void StopPumpAnimation()
		{
			if (this.sequence.Exists("PumpAnimation"))
			{
				this.sequence.Load("PumpAnimation").StopImmediately();
			}
		}

		public void StartMoveAnimation(Vector3 toPosition)
		{
			// Read before reparenting, so the tween starts from the item's position under its old
			// parent.
			Vector3 fromPosition = this.gameObject.GetLocalPositionFromRoot();
			
			this.transform.SetParent(Container.instance.transform);
			this.Move(fromPosition, toPosition, 1f, EaseType.easeInOutSine);
		}
		
		public void StartTiltAnimation()
		{
			this.sequence.InitOrLoad("TiltAnimation")
				.AddWithWait(() => {
					this.RotateToZ(-45f, 1f, EaseType.linear);

					return 1f;
				})
				.Add(() => {
					GameObject.Destroy(this.gameObject);
				})
				.Run();
		}

		public void OnApplicationPause(bool pauseStatus)
        {
            // Treats a pause as the end of the drag so the flags and animation are restored;
            // OnEndDrag does not read the null event.
            if (this.eventReceivable)
            {
                this.draggable.CancelDrag();
                this.OnEndDrag(null);
            }
        }
    }
}
