/*
 * The grill background. It uses the raw-image interface rather than a sprite, matching the
 * "background" raw image that Container registers. It has no setup of its own.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class Background : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				return true;
			});

		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
