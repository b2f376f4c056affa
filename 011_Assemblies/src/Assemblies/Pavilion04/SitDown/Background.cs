/*
 * A raw-image background for the sit-down scene. It adds nothing beyond the base preparation and
 * perform steps, and its preparation delegate always reports success.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion04.SitDown
{
	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		// Implement IAssemblyRawImage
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
