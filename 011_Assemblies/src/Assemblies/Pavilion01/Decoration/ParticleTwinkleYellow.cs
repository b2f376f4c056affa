/*
 * A particle that runs the base Particle performance and then schedules its own game object for
 * destruction five seconds after that performance finishes.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Decoration
{
	public class ParticleTwinkleYellow : Particle
	{
		public ParticleTwinkleYellow () : base ()
		{
			
		}

		public override void Prepare()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Destroy (gameObject, 5f);
		}
	}
}
