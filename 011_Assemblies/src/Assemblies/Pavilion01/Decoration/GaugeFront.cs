/*
 * The gauge's front frame image, with no behaviour of its own. GaugeMask creates it through its
 * own Instantiate call during Perform.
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
	public class GaugeFront : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// 前面（フレーム）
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

		override public IEnumerator Perform()
		{
			// wait on performed assemblies preparation.
			yield return StartCoroutine(base.Perform());
		}
	}
}
