/*
 * Shows the menu title with the shared Image lifecycle. Its prepare check always passes, and
 * Perform only runs the base coroutine.
 */
using ZennoVik.Behaviours;
using ZennoVik.Models;
using ZennoVik.Assemblies.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MenuTitle : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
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
