/*
 * Panel holding the food items for the drop-and-mix step; every public method acts on the item
 * whose index equals ProcessDropAndMix.instance.currentFoodType. Perform creates items for types
 * 0, 1 and 2 and stores each at its type's index in the seven-slot array.
 */
using Models.Pavilion02;

using UnityEngine;
using System.Collections;

using ZennoVik.Tweens;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Prepare
{
	public class ProcessDropAndMixGlassBowlFoodPanel : Image, IAssemblySprite
	{
		private ProcessDropAndMixGlassBowlFood[] foods = new ProcessDropAndMixGlassBowlFood[7];

		public override void Prepare ()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() => {
				this.AddCanvasGroup();
				
				return true;
			});
			
			this.onPrepareDelegateList.Add(() => {
				// Fails this prepare step if the previous step did not create the canvas group.
				if (this.uCanvasGroup == null)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			for(int i = 0; i <= 2; i++)
			{
				var assemblyGameObject = this.Instantiate<ProcessDropAndMixGlassBowlFood>();
				assemblyGameObject.type = (Food.Type)i;
				
				this.foods[i] = assemblyGameObject;
			}
		}

		public Vector3 GetCurrentFoodPosition()
		{
			return this.foods[(int)ProcessDropAndMix.instance.currentFoodType].localPositionFromRoot;
		}

		public void ActivateFood()
		{
			this.foods[(int)ProcessDropAndMix.instance.currentFoodType].Activate();
			this.foods[(int)ProcessDropAndMix.instance.currentFoodType].StartPumpAnimation();
		}

		public void MoveFood(Vector3 toPosition)
		{
			this.foods[(int)ProcessDropAndMix.instance.currentFoodType].StartMoveAnimation(toPosition);
		}

		public void TiltFood()
		{
			this.foods[(int)ProcessDropAndMix.instance.currentFoodType].StartTiltAnimation();
		}

		public void MoveOut()
		{
			// Shifts left by x plus twice the width: with x at 100 and width 300, it moves by -700
			// and ends at -600.
			this.MoveByX(
				-(this.position.x + this.rect.sizeDelta.x * 2),
				0.5f,
				EaseType.easeInOutSine
			);
		}
	}
}
