/*
 * Heat glow image that Oven.Container creates in Init and fades in over 2.5 s when baking begins.
 */
namespace Assemblies.Pavilion01.Oven
{
	public class Heated : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Heated() : base()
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
