/*
 * Background image of the Pavilion02 eat screen, marked with IAssemblyRawImage. The eat Container
 * creates it first in Perform. It adds only a prepare delegate that returns true.
 */
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion02.Eat
{
	public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
	{
		public Background()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
