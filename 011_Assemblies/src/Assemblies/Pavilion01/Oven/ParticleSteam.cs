/*
 * Steam particle effect that Oven.Container creates 0.5 s into the bake; it adds nothing beyond
 * the base particle part.
 */
namespace Assemblies.Pavilion01.Oven
{
	public class ParticleSteam : ZennoVik.Assemblies.Core.Particle
	{
		public ParticleSteam() : base()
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
