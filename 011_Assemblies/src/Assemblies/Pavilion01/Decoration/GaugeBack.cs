/*
 * The gauge's back box image, with no behaviour beyond the base Prepare and Perform. Gauge creates
 * it in Perform, before the mask.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion01.Decoration
{
	public class GaugeBack : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// 後ろ（ハコ）
		public override void Prepare ()
		{
			// 基本のPrepare
			base.Prepare ();

			// OnPrepare
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		// Perform実装
		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());
		}
	}
}
