/*
 * Animated splash logo with no setup of its own. The Splash Container creates it and waits until
 * it has performed and its animation has finished before continuing. Perform defers entirely to
 * the base Anime behaviour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using UnityModule;

namespace ZennoVik.UI.Splash
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class Logo : ZennoVik.Assemblies.Core.Anime
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public Logo() { }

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
