/*
 * Displays an image on the result screen through the shared Image lifecycle. Prepare adds a check
 * that always passes, so only the base checks gate readiness, and Perform just runs the base
 * coroutine.
 */
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakeBurgerResultRibon : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
