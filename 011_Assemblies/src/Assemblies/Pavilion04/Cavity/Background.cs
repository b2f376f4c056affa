/*
 * Shows the cavity scene background, and its preparation step always reports true, adding no
 * condition of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion04.Cavity
{
	public class Background : Image, IAssemblyRawImage
	{
		public Background()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				return	true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
