/*
 * A spoon laid over its sauce pan that acts as the sauce's drag handle. It waits until the owning
 * Ingredient sets its type and the pan's size, then shrinks to that size. Pressing it claims the
 * Container's dragging slot, disables other items and shows the spoon full size above the pan;
 * releasing or ending a drag frees the slot and, unless a sauce drop is under way, hides it and
 * plays the NG sound. Move carries it to a target, tilts it and fades it out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Libraries;
using System.Collections;

namespace Assemblies.Pavilion02.Topping
{
	public class SauceSpoon : Image, IAssemblySprite
	{
		/// <summary>
		/// Unknown and zero size are the unset values that hold preparation back.
		/// </summary>
		private Ingredient.Type _type = Ingredient.Type.Unknown;
		private Ingredient _parent;
		private Vector2 _parentSize = Vector2.zero;

		private Draggable draggable;
		private Vector2 originalSize;

		/// <summary>
		/// True between BeginDrag and EndDrag, so the pointer-up that ends a drag is left to
		/// OnEndDrag.
		/// </summary>
		private bool dragging;

		public Ingredient parent
		{
			get { return _parent; }
			set
			{
				if (_parent != value)
				{
					_parent = value;
				}
			}
		}

		public Ingredient.Type type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
				}
			}
		}

		public Vector2 parentSize
		{
			get { return _parentSize; }
			set
			{
				if (_parentSize != value)
				{
					_parentSize = value;
				}
			}
		}

		private string typeLowerString
		{
			get
			{
				return type.ToString().Replace("Sauce", string.Empty).ToLower();
			}
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (type == Ingredient.Type.Unknown) { return false; }
				if (parentSize == Vector2.zero) { return false; }

				imageName = "sauce_spoon_{0}".Sprintf(typeLowerString);
				// The size rect has at this point is kept for Show to restore, then the spoon
				// takes the pan's size.
				originalSize = rect.sizeDelta;
				rect.sizeDelta = parentSize;

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, true);
			Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.PointerUp, (target, eventData, penetratedFlags) => { }, true);

			AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
			AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (Container.instance.draggingIngredientType != Ingredient.Type.Unknown) { return; }

			Container.instance.draggingIngredientType = type;
			Container.instance.DeactivateOtherIngredients(type);

			Show();
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			dragging = true;
			
			// A drag begun without a prior press still claims the slot; if the press already
			// claimed it, the call returns early.
			OnPointerDown(eventData);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (dragging) { return; }

			// During a sauce drop the spoon stays shown for Move.
			if (!Container.instance.isDroppingSauce)
			{
				StartCoroutine(Hide());
			}

			Container.instance.ActivateIngredients();
			Container.instance.draggingIngredientType = Ingredient.Type.Unknown;

			if (!Container.instance.isDroppingSauce)
			{
				ResourceLoader.instance.PlaySE("Pavilion02/Topping/SE_58_NG");
			}
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			dragging = false;

			OnPointerUp(eventData);
		}

		#region Sound

		public void Activate()
		{
			eventReceivable = true;
		}

		public void Deactivate()
		{
			eventReceivable = false;
		}

		private void Show()
		{
			rect.sizeDelta = originalSize;
			position = new Vector2(95, 250);
			// Raising the parent's sorting order by 10 lifts pan and spoon above neighbours; Hide
			// subtracts the same 10.
			parent.sortingOrder += 10;
			alpha = 1.0f;
		}

		private System.Collections.IEnumerator Hide()
		{
			alpha = 0.0f;
			parent.sortingOrder -= 10;

			// Size and position reset one frame after the spoon turns invisible.
			yield return null;

			rect.sizeDelta = parentSize;
			position = Vector2.zero;
		}

		public void Move(Vector3 toPosition)
		{
			// Reparents to the Container at the same root-relative position so the spoon leaves
			// the panel, moves it over 1 second (the returned 1.0 matches that), then rotates 45
			// degrees and fades out, each over 1 second.
			sequence.Init("MoveSauceSpoon")
				.AddWithWait(() =>
				{
					var localPosition = gameObject.GetLocalPositionFromRoot();
					transform.SetParent(Container.instance.transform);

					Move(localPosition, toPosition, 1, EaseType.easeInOutSine, LoopType.none);

					return 1.0f;
				})
				.RotateByZWithWait(this, 45, 1, EaseType.linear, LoopType.none)
				.FadeOutWithWait(this, 1, EaseType.linear, LoopType.none)
				.Run();
		}

		#endregion

		/// <summary>
		/// Pausing mid-drag cancels the drag and runs end-drag logic so the Container's dragging
		/// slot is released.
		/// </summary>
		public void OnApplicationPause(bool pauseStatus)
		{
			if (eventReceivable && Container.instance.draggingIngredientType == type)
			{
				draggable.CancelDrag();
				OnEndDrag(null);
			}
		}
	}
}
