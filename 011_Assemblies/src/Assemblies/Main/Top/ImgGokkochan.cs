/*
 * A mascot image that, once the base Perform finishes, slides horizontally to x = 525 over half a
 * second; Container's intro sequence creates it after one second.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class ImgGokkochan : Image, IAssemblySprite
	{
		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			MoveToX(525f, 0.5f);
		}

		#endregion
	}
}
