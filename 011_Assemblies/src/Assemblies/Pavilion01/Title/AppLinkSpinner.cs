/*
 * Loading indicator that spins continuously, rotating 45 on z every 0.2 s in a loop; Show and Hide
 * only set alpha to 1 or 0, so the rotation keeps running while it is hidden.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion01.Title
{
	public class AppLinkSpinner : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			RotateByZ(45f, 0.2f, ZennoVik.Tweens.EaseType.linear, ZennoVik.Tweens.LoopType.loop);
		}

		public void Show()
		{
			alpha = 1f;
		}

		public void Hide()
		{
			alpha = 0f;
		}
	}
}
