/*
 * Defines a particle effect that runs the base Particle Perform coroutine and then schedules its
 * own GameObject to be destroyed five seconds later.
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
	public class ParticleTwinkleWhite : Particle
	{
		public ParticleTwinkleWhite ()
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
			// The 5 s destroy delay begins only after the base Perform has finished.
			Destroy (gameObject, 5);
		}
	}
}
