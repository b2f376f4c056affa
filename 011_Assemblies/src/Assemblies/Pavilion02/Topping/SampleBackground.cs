/*
 * A background image for the sample view, created by Sample; it adds no setup beyond its base
 * class and has no behaviour of its own.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Topping
{
	public class SampleBackground : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
