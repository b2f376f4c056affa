/*
 * A particle effect that removes its own game object 5 seconds after Perform. The decoration
 * Container spawns it in the finish cut-in and never destroys it itself.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Decoration
{
	public class ParticleTwinkleWhite : ZennoVik.Assemblies.Core.Particle
	{
		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform () {
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());

			// destroy values
			Destroy(this.gameObject, 5.0f);

		}
	}
}
