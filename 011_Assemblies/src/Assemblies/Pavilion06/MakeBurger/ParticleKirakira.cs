/*
 * Sparkle particle effect that uses the base Particle lifecycle with a prepare check that always
 * passes. Once the base Perform finishes, it destroys its own GameObject 5 s later.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class ParticleKirakira : global::ZennoVik.Assemblies.Core.Particle
	{
		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			UnityEngine.Object.Destroy(base.gameObject, 5f);
		}
	}
}
