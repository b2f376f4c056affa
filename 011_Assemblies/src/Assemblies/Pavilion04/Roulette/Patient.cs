/*
 * Sets up the patient sprite for the roulette scene. During preparation it takes its sprite sheet
 * and image names from the shared patient model. Once the base perform finishes, it spawns an
 * Apron part.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion04.Roulette
{
	public class Patient : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		// Implement IAssemblySprite
		// Implement MonoBehaviour
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(() =>
			{
				spriteSheetName = Models.Pavilion04.Patient.instance.spriteSheetNameOfReady;
				imageName = Models.Pavilion04.Patient.instance.imageNameOfReady;

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			Instantiate<Apron>();
		}
	}
}
