/*
 * Balloon frame that owns the roulette course image and adds check circles one at a time.
 * StopRoulette and Stop pass straight to the course image. Each ShowCheckCircle plays the check
 * sound and gives the new circle the count so far as its index, so the first gets 0 and the second
 * 1.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class BalloonFrame : Image, IAssemblySprite
	{
		private int checkCircleAmount;
		private BalloonCourseOther courseOther;

		public BalloonFrame() : base()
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
			courseOther = Instantiate<BalloonCourseOther>();
		}

		public void StopRoulette()
		{
			courseOther.StopWithSE();
		}

		public void Stop()
		{
			courseOther.Stop();
		}

		public void ShowCheckCircle()
		{
			ResourceLoader.instance.PlaySE("Pavilion04/Reception/SE_check_order");
			var checkCircle = Instantiate<BalloonCheckCircle>();
			checkCircle.index = checkCircleAmount;
			checkCircleAmount++;
		}
	}
}
