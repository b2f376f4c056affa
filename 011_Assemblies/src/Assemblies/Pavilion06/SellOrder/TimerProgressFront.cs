/*
 * A plain sprite image that TimerProgressMask creates as its child. Preparing and performing add
 * nothing beyond the base steps.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellOrder
{
	public class TimerProgressFront : Image, IAssemblySprite
	{
		public TimerProgressFront ()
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
