/*
 * A white twinkle effect that is stopped as soon as its base setup finishes, so it stays idle
 * until Play is called; Stop halts it again.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion02.Topping
{
	public class ParticleTwinkleWhite : Particle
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

			uParticle.Stop();
		}

		public void Play()
		{
			uParticle.Play();
		}

		public void Stop()
		{
			uParticle.Stop();
		}
	}
}
