/*
 * The clothing layer of a result customer. It stays unready while cloth is -1, then takes a
 * two-digit name, so cloth 7 gives clothes_07.
 */
using ZennoVik.Assemblies.Core;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class CustomerCloth : Image, IAssemblySprite
	{
		public int cloth = -1;



		public CustomerCloth ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					if (cloth == -1)
					{
						return false;
					}
					
					imageName = ZennoVik.StringExtension.Sprintf ("clothes_{0:D2}", cloth);
					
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
