/*
 * Griddle image that Pan creates first for every cake type; it has no behaviour beyond the base
 * image.
 */
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Oven
{
	public class Griddle : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Griddle() : base()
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

	}
}
