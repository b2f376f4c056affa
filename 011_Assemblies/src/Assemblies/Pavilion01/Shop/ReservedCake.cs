using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Shop
{
	public class ReservedCake : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					// The map has to hold an entry for every cake type, or the indexer throws.
					Models.Pavilion01.Shop.ReservedCake model = Models.Pavilion01.Shop.reservedCakeMap[Models.Pavilion01.Cake.instance.cakeType];
					imageName = model.imageName;
					if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Special)
					{
						// The special cake is drawn at 80% size.
						scale = new Vector3(0.8f, 0.8f, 1f);
					}
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
