/*
 * Static image inside the roulette balloon, with no behaviour beyond the base prepare and perform
 * steps.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class BalloonCourseBrush : Image, IAssemblySprite
	{
		public BalloonCourseBrush() : base()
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
	}
}
