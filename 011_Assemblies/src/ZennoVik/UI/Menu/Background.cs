/*
 * Plain menu backdrop sprite that adds nothing to the base image setup except two methods that set
 * its depth to a fixed high value (500) or a fixed low value (-100).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class Background : Image, IAssemblySprite
	{

		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		#endregion

		#region public

		public void BringToFront()
		{
			depth = 500f;
		}

		public void BringToBack()
		{
			depth = -100f;
		}

		#endregion
	}
}
