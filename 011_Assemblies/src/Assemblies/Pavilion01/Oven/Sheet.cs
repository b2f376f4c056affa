/*
 * Image that Oven.Container builds only on the first Cake15 bake, and whose Bake it calls together
 * with Stone's when baking starts.
 */
using Models.Pavilion01;
using UnityEngine;

namespace Assemblies.Pavilion01.Oven
{
	public class Sheet : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Sheet() : base()
		{
		}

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

		public void Bake()
		{
		}
	}
}
