/*
 * Draws the back layer of the wrapping package. Prepare picks the sprite sheet from the selected
 * burger and the frame from state. Next moves it one frame forward.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakePackageBack : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		/// <summary>
		/// Frame number, written as two digits into the image name: 1 gives 01_back.
		/// </summary>
		private int state = 1;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				if (Models.Pavilion06.MakeBurger.instance.selected == Models.Pavilion06.MakeBurger.Burger.Special)
				{
					spriteSheetName = "Pavilion06/MakeBurger/PackageSpecial";
				}
				else
				{
					// The sheet number is the burger's enum value as two digits, e.g. value 3
					// gives Package03. Special uses its own sheet instead.
					spriteSheetName = "Pavilion06/MakeBurger/Package{0:D2}".Sprintf((int)Models.Pavilion06.MakeBurger.instance.selected);
				}
				imageName = "{0:D2}_back".Sprintf(state);
				if (Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
				{
					// Box-packed burgers sit 100 higher than wrapped ones.
					position += new Vector2(0f, 100f);
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		/// <summary>
		/// No upper bound here; the caller decides how many frames exist.
		/// </summary>
		public void Next()
		{
			state++;
			imageName = "{0:D2}_back".Sprintf(state);
		}
	}
}
