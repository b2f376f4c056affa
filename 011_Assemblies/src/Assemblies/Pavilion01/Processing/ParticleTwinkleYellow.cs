/*
 * Defines a particle effect that waits for the base Particle Perform coroutine, then queues its
 * GameObject for destruction after five seconds.
 */
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Processing
{
	public class ParticleTwinkleYellow : Particle
	{
		public ParticleTwinkleYellow ()
		{

		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			// The countdown starts only once the base Perform has completed.
			Destroy (gameObject, 5);
		}
	}
}
