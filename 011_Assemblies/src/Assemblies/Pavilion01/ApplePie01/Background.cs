/*
 * A plain background image for the apple-pie step: its prepare delegate returns true
 * unconditionally and Perform only runs the base coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.ApplePie01
{
	public class Background : Image, IAssemblySprite
	{
		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion
	}
}
