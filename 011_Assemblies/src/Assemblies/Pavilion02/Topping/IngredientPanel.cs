/*
 * A sliding panel that owns every Ingredient, grouped into vegetable, topping and sauce arrays
 * sized from CATEGORY_AMOUNTS. Perform creates one item per Type value, giving array index i the
 * type i offset by the earlier blocks. Show swaps the visible group according to the Container's
 * current step, slides in, then enables that group. The other methods act on the current step's
 * group, or on the item whose type the Container records as dragged, turning that type back into
 * an array index.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using System.Collections.Generic;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion02.Topping
{
	public class IngredientPanel : Image, IAssemblySprite
	{
		/// <summary>
		/// Captured during preparation; Hide slides back to its x.
		/// </summary>
		private Vector2 originalPosition;
		private Ingredient[] vegetables;
		private Ingredient[] mores;
		private Ingredient[] sauces;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// The arrays are created here, so Perform relies on preparation having completed.
				originalPosition = position;
				vegetables = new Ingredient[Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable]];
				mores = new Ingredient[Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.More]];
				sauces = new Ingredient[Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Sauce]];

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			for (int i = 0; i < vegetables.Length; i++)
			{
				var vegetable = Instantiate<Ingredient>();
				vegetable.type = (Ingredient.Type)i;
				vegetables[i] = vegetable;
			}
			for (int i = 0; i < mores.Length; i++)
			{
				var more = Instantiate<Ingredient>();
				// Topping i gets type i + 5, e.g. i = 0 gives MoreCheese.
				more.type = (Ingredient.Type)i + Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable];
				mores[i] = more;
			}
			for (int i = 0; i < sauces.Length; i++)
			{
				var sauce = Instantiate<Ingredient>();
				sauce.type = (Ingredient.Type)i + Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable] + Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.More];
				// Sauce items take no input directly; their spoons do.
				sauce.eventReceivable = false;
				sauces[i] = sauce;
			}
		}

		public void Show()
		{
			// A named sequence: swap visible groups, slide to x = 200 over 1 second, then enable
			// the newly shown group.
			sequence.InitOrLoad("ShowIngredientPanel")
				.Add(() =>
				{
					// ServeHamburg shows vegetables, ServeVegetable_03 swaps vegetables for
					// toppings, ServeMore swaps toppings for sauces; other steps change nothing.
					switch (Container.instance.currentProccess)
					{
						case Container.Process.ServeHamburg:
							for (int i = 0; i < vegetables.Length; i++)
							{
								vegetables[i].Show();
							}
							break;
						case Container.Process.ServeVegetable_03:
							for (int i = 0; i < vegetables.Length; i++)
							{
								vegetables[i].Hide();
							}
							for (int i = 0; i < mores.Length; i++)
							{
								mores[i].Show();
							}
							break;
						case Container.Process.ServeMore:
							for (int i = 0; i < mores.Length; i++)
							{
								mores[i].Hide();
							}
							for (int i = 0; i < sauces.Length; i++)
							{
								sauces[i].Show();
							}
							break;
					}
				})
				.MoveToXWithWait(this, 200, 1, EaseType.easeInOutSine, LoopType.none)
				.Add(() =>
				{
					// Enabling waits for the slide to end. Clearing the served-voice flag lets a
					// missed drop in the new group play the NG sound again.
					switch (Container.instance.currentProccess)
					{
						case Container.Process.ServeHamburg:
							for (int i = 0; i < vegetables.Length; i++)
							{
								vegetables[i].Activate();
							}
							break;
						case Container.Process.ServeVegetable_03:
							for (int i = 0; i < mores.Length; i++)
							{
								mores[i].Activate();
							}
							Container.instance.isPlayedVoiceOfServedIngredient = false;
							break;
						case Container.Process.ServeMore:
							for (int i = 0; i < sauces.Length; i++)
							{
								sauces[i].Activate();
							}
							Container.instance.isPlayedVoiceOfServedIngredient = false;
							break;
					}
				})
				.Run();
		}

		public void Hide()
		{
			// Slides back to the recorded x over 1 second; item visibility is left as it is.
			MoveToX(originalPosition.x, 1, EaseType.easeInOutSine, LoopType.none);
		}

		public void HideServedVegetable()
		{
			// Expects a vegetable to be recorded as dragged; its type value is its index, e.g.
			// VegetableCarrot (2) hides vegetables[2].
			vegetables[(int)Container.instance.draggingIngredientType].Hide();
		}

		public void HideServedMore()
		{
			// Topping index is type minus 5, e.g. MoreOroshi (7) gives mores[2].
			mores[(int)Container.instance.draggingIngredientType - Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable]].Hide();
		}

		public void DeactivateSauceSpoon()
		{
			// Sauce index is type minus 9, e.g. SauceTomato (10) gives sauces[1].
			sauces[(int)Container.instance.draggingIngredientType - Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable] - Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.More]].Deactivate();
		}

		public void TiltSauceSpoon(Vector3 toPosition)
		{
			sauces[(int)Container.instance.draggingIngredientType - Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.Vegetable] - Ingredient.CATEGORY_AMOUNTS[Ingredient.Category.More]].TiltSauceSpoon(toPosition);
		}

		/// <summary>
		/// Every step up to ServeVegetable_02 re-enables vegetables; Ingredient.Activate still
		/// skips hidden ones.
		/// </summary>
		public void ActivateIngredients()
		{
			switch (Container.instance.currentProccess)
			{
				case Container.Process.ServeHamburg:
				case Container.Process.ServeVegetable_01:
				case Container.Process.ServeVegetable_02:
					for (int i = 0; i < vegetables.Length; i++)
					{
						vegetables[i].Activate();
					}
					break;
				case Container.Process.ServeVegetable_03:
					for (int i = 0; i < mores.Length; i++)
					{
						mores[i].Activate();
					}
					break;
				case Container.Process.ServeMore:
					for (int i = 0; i < sauces.Length; i++)
					{
						sauces[i].Activate();
					}
					break;
			}
		}

		/// <summary>
		/// Disables each item of the current group except the given type, so only the dragged item
		/// stays interactive.
		/// </summary>
		public void DeactivateOtherIngredients(Ingredient.Type type)
		{
			switch (Container.instance.currentProccess)
			{
				case Container.Process.ServeHamburg:
				case Container.Process.ServeVegetable_01:
				case Container.Process.ServeVegetable_02:
					for (int i = 0; i < vegetables.Length; i++)
					{
						if (vegetables[i].type == type) { continue; }

						vegetables[i].Deactivate();
					}
					break;
				case Container.Process.ServeVegetable_03:
					for (int i = 0; i < mores.Length; i++)
					{
						if (mores[i].type == type) { continue; }

						mores[i].Deactivate();
					}
					break;
				case Container.Process.ServeMore:
					for (int i = 0; i < sauces.Length; i++)
					{
						if (sauces[i].type == type) { continue; }

						sauces[i].Deactivate();
					}
					break;
			}
		}
	}
}
