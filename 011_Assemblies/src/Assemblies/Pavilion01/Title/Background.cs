/*
 * Title screen background image, marked with IAssemblyRawImage to match the raw image that the
 * title Container queues. Its prepare delegate always returns true, and Perform runs only the base
 * performance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Title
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
