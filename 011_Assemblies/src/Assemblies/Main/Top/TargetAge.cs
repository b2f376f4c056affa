/*
 * A static image with no logic of its own: its prepare delegate returns true unconditionally and
 * Perform only runs the base coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class TargetAge : Image, IAssemblySprite
	{
		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion
	}
}
