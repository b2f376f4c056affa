/*
 * Back layer of the bake gauge, which Gauge creates before the mask; it has no behaviour beyond
 * the base image.
 */
namespace Assemblies.Pavilion01.Oven
{
	public class GaugeBack : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public GaugeBack() : base()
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
