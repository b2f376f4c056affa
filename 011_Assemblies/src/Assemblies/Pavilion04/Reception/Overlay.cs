/*
 * Dimming layer that does nothing until Show fades its alpha to 0.5 over half a second with a sine
 * ease.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion04.Reception
{
	public class Overlay : Image, IAssemblySprite
	{
		public Overlay() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show()
		{
			AlphaTo(0.5f, 0.5f, EaseType.easeInOutSine);
		}
	}
}
