/*
 * A plain sprite image that is part of the timer. Its prepare step reports ready at once, and
 * Perform only runs the base.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using static ZennoVik.Assemblies.Base;


namespace Assemblies.Pavilion06.SellOrder
{
	public class TimerSun : Image, IAssemblySprite
	{
		public TimerSun ()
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
		}
	}
}
