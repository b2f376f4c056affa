/*
 * The second hair layer, named hair_NN_02 from the hairType that CustomerHair1 sets, so 4 gives
 * hair_04_02. It stays unready while hairType is -1 and sets no colour.
 */
using ZennoVik.Assemblies.Core;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class CustomerHair2 : Image, IAssemblySprite
	{
		public int hairType = -1;



		public CustomerHair2 ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					if (hairType == -1)
					{
						return false;
					}
					
					imageName = ZennoVik.StringExtension.Sprintf ("hair_{0:D2}_02", hairType);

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
