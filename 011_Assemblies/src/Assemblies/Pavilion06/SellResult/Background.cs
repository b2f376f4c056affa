/*
 * A plain sprite image that the result container creates right after the home button. It adds
 * nothing to the base prepare or perform steps.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class Background : Image, IAssemblySprite
	{
		public Background ()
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
