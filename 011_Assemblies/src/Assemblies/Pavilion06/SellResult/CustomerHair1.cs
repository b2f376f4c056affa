/*
 * The first hair layer of a result customer, named hair_NN_01 from hairType and tinted with
 * hairColor. A hairType of -1 keeps it unready.
 */
using ZennoVik.Assemblies.Core;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class CustomerHair1 : Image, IAssemblySprite
	{
		public Color hairColor;
		public int hairType = -1;
		
		
		
		public CustomerHair1 ()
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

					imageName = ZennoVik.StringExtension.Sprintf ("hair_{0:D2}_01", hairType);
					
					color = hairColor;
					
					return true;
				});
		}
		
		
		
		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			// The second layer gets the same type, so type 4 pairs hair_04_01 with hair_04_02; no
			// colour is passed to it.
			CustomerHair2 hair2 = Instantiate<CustomerHair2>();
			hair2.hairType = hairType;
		}
	}
}
