/*
 * One of three tooth images that switches frames from per-pattern sprite sheets to show treatment
 * progress. Prepare chooses the sheet and the first frame from teethPatternIndex and index. Shave,
 * Disinfect and FillResin only change the frame name within that sheet. Show and Shape switch to
 * the _03 and _04 sheets, reload the image and fade it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;
using ZennoVik;

namespace Assemblies.Pavilion04.Cavity
{
	public class Tooth : Image, IAssemblySprite
	{
		private static Vector2[] POSITION_LIST =
		{
			new Vector2(-732, -111),
			new Vector2(0, -224),
			new Vector2(735, -106),
		};

		private int _index = -1;

		public Tooth()
		{
		}

		public int index { get { return _index; } set { if (_index != value) { _index = value; } } }

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (index == -1) return false;
				// Pattern 1 with tooth 2 selects Pavilion04/Cavity/Tooth_01_02.
				spriteSheetName = "Pavilion04/Cavity/Tooth_{0:D2}_{1:D2}".Sprintf(Container.instance.teethPatternIndex, index);
                imageName = "tooth_00_00";
                position = POSITION_LIST[index];
				
				// The middle tooth sorts one step above its neighbours.
				if (index == 1) sortingOrder += 1;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Shave(int amount)
		{
			// amount 2 selects tooth_00_02 from the sheet chosen in Prepare.
			imageName = "tooth_00_{0:D2}".Sprintf(amount);
		}

		public void Disinfect(int amount)
		{
			imageName = "tooth_01_{0:D2}".Sprintf(amount);
		}

		public void FillResin(int amount)
		{
			imageName = "tooth_02_{0:D2}".Sprintf(amount);
		}

		public void Show()
		{
			spriteSheetName = "Pavilion04/Cavity/Tooth_{0:D2}_03".Sprintf(Container.instance.teethPatternIndex);
			imageName = "tooth_{0:D2}".Sprintf(index);
			LoadImage();

			FadeIn(4f);
		}

		public void Shape(int amount)
		{
			// Each call adds one to the sorting order, so repeated calls keep raising it.
			sortingOrder += 1;
			spriteSheetName = "Pavilion04/Cavity/Tooth_{0:D2}_04".Sprintf(Container.instance.teethPatternIndex);
			imageName = "tooth_{0:D2}".Sprintf(index);
			LoadImage();
			// The target alpha is amount / SHAPE_AMOUNT; with SHAPE_AMOUNT 3, amount 1 gives about
			// 0.33 and amount 3 gives 1.
			AlphaTo(1f / ToothCavity.SHAPE_AMOUNT * amount, 0.25f, EaseType.linear, LoopType.none);
		}
	}
}
