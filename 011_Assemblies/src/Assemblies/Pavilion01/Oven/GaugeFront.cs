/*
 * Front layer of the bake gauge, created by GaugeMask in its Perform; it adds nothing beyond the
 * base image.
 */
namespace Assemblies.Pavilion01.Oven
{
	public class GaugeFront : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public GaugeFront() : base()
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
