/*
 * The face layer of a result customer. A face of -1 keeps it unready, and a set face n picks
 * smile_n in two digits, so 3 gives smile_03.
 */
using ZennoVik.Assemblies.Core;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion06.SellResult
{
	public class CustomerFace : Image, IAssemblySprite
	{
		public int face = -1;
		
		
		
		public CustomerFace ()
		{}
		
		
		
		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					if (face == -1)
					{
						return false;
					}

					imageName = ZennoVik.StringExtension.Sprintf ("smile_{0:D2}", face);
					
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
