/*
 * Shows the smiling patient picture as a raw image. During preparation it picks the file from the
 * patient model's type string, which is the same path the smile container queues for loading.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion04.Smile
{
	public class Patient : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		// Implement IAssemblyRawImage
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				imageName = string.Format("Pavilion04/Smile/patient_{0}", Models.Pavilion04.Patient.instance.typeLowerString);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
