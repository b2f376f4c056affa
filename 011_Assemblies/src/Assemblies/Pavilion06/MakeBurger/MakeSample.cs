/*
 * Shows a sample picture of the chosen burger from the Package sheet numbered by the burger's enum
 * value (value 5 gives Package05). Unlike the package layers, it has no separate sheet for
 * Special.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Models;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakeSample : global::ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				spriteSheetName = "Pavilion06/MakeBurger/Package{0:D2}".Sprintf((int)Models.Pavilion06.MakeBurger.instance.selected);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
