/*
 * Assembles the countdown timer from sun, moon, backing and mask images, and keeps the mask so
 * GameStart can start it draining. GameStart needs Perform to have run first, because mask is only
 * set there.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using System.Collections;
using static ZennoVik.Assemblies.Base;


namespace Assemblies.Pavilion06.SellOrder
{
	public class TimerProgress : Rect
	{
		TimerProgressMask mask;



		public TimerProgress ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			Instantiate<TimerSun> ();
			Instantiate<TimerMoon> ();
			Instantiate<TimerProgressBack> ();
			mask = Instantiate<TimerProgressMask>();
		}



		public void GameStart()
		{
			mask.ProgressStart();
		}
	}
}
