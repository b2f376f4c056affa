/*
 * Splash-screen backdrop image with no setup of its own. Its prepare delegate only returns true,
 * and Perform defers entirely to the base image behaviour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Sounds;
using static ZennoVik.Assemblies.Base;

namespace ZennoVik.UI.Splash
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public Background() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
