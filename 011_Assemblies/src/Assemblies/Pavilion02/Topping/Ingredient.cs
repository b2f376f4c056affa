/*
 * A draggable tray item, one per Type value, built and shown by IngredientPanel. Once its type is
 * set it picks a vegetable, plate or pan image and stacks itself vertically within its category.
 * Starting a drag claims the Container's single dragging slot and disables the other items; ending
 * it releases the slot, re-enables items and plays the NG sound for a missed vegetable or topping.
 * Sauce items hand their input to a SauceSpoon child, which Activate and Deactivate forward to.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections.Generic;

namespace Assemblies.Pavilion02.Topping
{
	public class Ingredient : Image, IAssemblySprite
	{
		/// <summary>
		/// Values form category blocks: 5 vegetables (0 to 4), 4 toppings (5 to 8), 4 sauces (9 to
		/// 12); index arithmetic here and in IngredientPanel depends on this order matching
		/// CATEGORY_AMOUNTS.
		/// </summary>
		public enum Type
		{
			Unknown = -1,
			VegetablePotato = 0,
			VegetableGreenBean,
			VegetableCarrot,
			VegetableCorn,
			VegetableBroccoli,
			MoreCheese,
			MoreEgg,
			MoreOroshi,
			MoreNone,
			SauceDemiglace,
			SauceTomato,
			SauceWhite,
			SauceOroshi,
			Count,
		}

		public enum Category
		{
			Vegetable = 0,
			More,
			Sauce,
		}

		/// <summary>
		/// Block sizes used to find where each category starts and to size IngredientPanel's
		/// arrays.
		/// </summary>
		public static readonly Dictionary<Category, int> CATEGORY_AMOUNTS = new Dictionary<Category, int>()
		{
			{ Category.Vegetable, 5 },
			{ Category.More, 4 },
			{ Category.Sauce, 4 },
		};

		private Type _type;
		private Draggable draggable;
		private SauceSpoon sauceSpoon;

		public string typeLowerString
		{
			get
			{
				// Removes the category prefix and lowercases, e.g. MoreNone becomes "none" and
				// SauceOroshi becomes "oroshi".
				return type.ToString().Replace("Vegetable", string.Empty).Replace("More", string.Empty).Replace("Sauce", string.Empty).ToLower();
			}
		}

		public Type type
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

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (type == Type.Unknown) { return false; }

				// Types below 5 are vegetables: y = 450 - 225 * type, so Potato sits at 450 and
				// Broccoli at -450.
				if (type < Type.VegetablePotato + CATEGORY_AMOUNTS[Category.Vegetable])
				{
					imageName = "vegetable_{0}".Sprintf(typeLowerString);
					position = new Vector2(position.x, 450 - 225 * (int)type);
				}
				else if (type < Type.VegetablePotato + CATEGORY_AMOUNTS[Category.Vegetable] + CATEGORY_AMOUNTS[Category.More])
				{
					// Toppings use their index in the block: MoreEgg is 6, index 1, so y = 420 -
					// 280 = 140.
					imageName = "more_plate_{0}".Sprintf(typeLowerString);
					position = new Vector2(position.x, 420 - 280 * ((int)type - CATEGORY_AMOUNTS[Category.Vegetable]));
				}
				else
				{
					// Sauces subtract both earlier blocks: SauceWhite is 11, index 2, so y = 420 -
					// 560 = -140.
					imageName = "sauce_pan_{0}".Sprintf(typeLowerString);
					position = new Vector2(position.x, 420 - 280 * ((int)type - CATEGORY_AMOUNTS[Category.Vegetable] - CATEGORY_AMOUNTS[Category.More]));
				}

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			draggable = Draggable.AddComponentTo(this, Draggable.DragType.Both, true);
			Penetratable.AddComponentTo(this, Penetratable.PenetrateFlags.PointerUp, (target, eventData, penetratedFlags) => { }, true);

			// Only sauces get a spoon; its preparation waits until type and the pan's size are
			// assigned here.
			switch (type)
			{
				case Type.SauceDemiglace:
				case Type.SauceTomato:
				case Type.SauceWhite:
				case Type.SauceOroshi:
					
					sauceSpoon = Instantiate<SauceSpoon>();
					sauceSpoon.parent = this;
					sauceSpoon.type = type;
					sauceSpoon.parentSize = rect.sizeDelta;

					break;
			}

			AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			// Another item already holds the dragging slot, so this drag is not registered.
			if (Container.instance.draggingIngredientType != Type.Unknown) { return; }

			Container.instance.draggingIngredientType = type;
			Container.instance.DeactivateOtherIngredients(type);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			// Releases the slot on every drag end; sauces play no sound here because SauceSpoon
			// handles their release.
			Container.instance.ActivateIngredients();
			Container.instance.draggingIngredientType = Type.Unknown;

			switch (type)
			{
				case Type.VegetablePotato:
				case Type.VegetableGreenBean:
				case Type.VegetableCarrot:
				case Type.VegetableCorn:
				case Type.VegetableBroccoli:

					// The flag is set by a successful drop on the plate, so when it is unset the
					// drop missed.
					if (!Container.instance.isPlayedVoiceOfServedIngredient)
					{
						ResourceLoader.instance.PlaySE("Pavilion02/Topping/SE_58_NG");
					}

					break;
				case Type.MoreCheese:
				case Type.MoreEgg:
				case Type.MoreOroshi:
				case Type.MoreNone:

					if (!Container.instance.isPlayedVoiceOfServedIngredient)
					{
						ResourceLoader.instance.PlaySE("Pavilion02/Topping/SE_58_NG");
					}

					break;
			}
		}

		#region Sound

		/// <summary>
		/// Sauces stay non-interactive because their spoon takes input instead.
		/// </summary>
		public void Show()
		{
			position = new Vector2(0, position.y);
			alpha = 1.0f;

			switch (type)
			{
				case Type.SauceDemiglace:
				case Type.SauceTomato:
				case Type.SauceWhite:
				case Type.SauceOroshi:
					break;
				default:
					eventReceivable = true;
					break;
			}
		}

		public void Hide()
		{
			alpha = 0.0f;

			switch (type)
			{
				case Type.SauceDemiglace:
				case Type.SauceTomato:
				case Type.SauceWhite:
				case Type.SauceOroshi:
					break;
				default:
					eventReceivable = false;
					break;
			}
		}

		public void Activate()
		{
			if (sauceSpoon == null)
			{
				// A hidden item stays disabled even when its group is activated.
				if (alpha != 0.0f)
				{
					eventReceivable = true;
				}
			}
			else
			{
				sauceSpoon.Activate();
			}
		}

		public void Deactivate()
		{
			if (sauceSpoon == null)
			{
				eventReceivable = false;
			}
			else
			{
				sauceSpoon.Deactivate();
			}
		}

		public void TiltSauceSpoon(Vector3 toPosition)
		{
			sauceSpoon.Move(toPosition);
		}

		#endregion

		/// <summary>
		/// Pausing mid-drag of this item cancels the drag and runs end-drag logic, so the Container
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
