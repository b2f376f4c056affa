/*
 * Steam particle effect started by the baked container after the scene is built; it has no
 * behaviour beyond the base particle lifecycle.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Baked
{
	using ZennoVik.Assemblies.Core;

	public class ParticleSteam : ZennoVik.Assemblies.Core.Particle
	{
		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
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
