/*
 * A plain sprite image for the timer's backing. Its prepare step adds nothing beyond the base and
 * reports ready at once, and Perform only runs the base.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using static ZennoVik.Assemblies.Base;


namespace Assemblies.Pavilion06.SellOrder
{
	public class TimerProgressBack : Image, IAssemblySprite
	{
		public TimerProgressBack ()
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
