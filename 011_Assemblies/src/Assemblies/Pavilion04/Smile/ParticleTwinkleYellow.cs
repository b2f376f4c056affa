/*
 * Yellow twinkle particle effect for the smile scene. It relies on the base particle preparation
 * and perform, and its own preparation step always reports success.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion04.Smile
{
	public class ParticleTwinkleYellow : ZennoVik.Assemblies.Core.Particle
	{
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
