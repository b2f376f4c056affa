/*
 * A frame image for the tool panel with no behaviour of its own; its extra prepare step always
 * succeeds and Perform only runs the base setup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using UDebug = UnityEngine.Debug;

namespace Assemblies.Pavilion04.Cavity
{
	public class ToolPanelFrame : Image, IAssemblySprite
	{
		public ToolPanelFrame()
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
