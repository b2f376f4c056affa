/*
 * A finger hint image that FixedSenderItem creates, animates and toggles. Hide and Display only
 * set alpha to 0 or 1, so the object and any running tween stay in place while it is invisible.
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
	public class FingerNavigation : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		// 指ナビ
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


		// 非表示・表示
		public void Hide() {
			alpha = 0.0f;
		}
		
		public void Display() {
			alpha = 1.0f;
		}				
		
	}
}
