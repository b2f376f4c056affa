/*
 * A cut piece of dough created by DoCut. After a two-second pause, it plays a sound, runs AlphaTo
 * and moves to y = 200 over one second. It then starts the forming step and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.ApplePie01
{
	public class DoughCut : Image, IAssemblySprite
	{
		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.InitOrLoad("Init").Wait(2f).PlaySE("Pavilion01/Processing/SE_fadeinout").AlphaTo(this, 0.5f).MoveToYWithWait(this, 200f, 1f).Add(() => {
				// PrepareForming runs before the piece is removed, so the next images are created
				// in the same step.
				Container.instance.PrepareForming();
				Destroy(gameObject);
			}).Run();
		}

		#endregion
	}
}
