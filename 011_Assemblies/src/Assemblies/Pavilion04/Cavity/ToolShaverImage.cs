/*
 * A plain image for the shaver tool, created by its holder; its extra prepare step always succeeds
 * and Perform only runs the base setup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolShaverImage : Image, IAssemblySprite
	{
		public ToolShaverImage()
		{
		}
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => { return true; });
		}
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
