/*
 * A title image that fades in over one second once the base Perform coroutine ends; Container
 * creates it together with the mascot.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class Title : Image, IAssemblySprite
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

			FadeIn(1f);
		}

		#endregion
	}
}
