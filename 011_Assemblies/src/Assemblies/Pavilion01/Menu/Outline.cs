/*
 * Image placed at the selected position of the current cake type and scaled to 1.25, the same
 * scale an item gets from Item.Forcus.
 */
using UnityEngine;

namespace Assemblies.Pavilion01.Menu
{
	public class Outline : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public Outline() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// Reads Cake.instance.cakeType when the delegate runs, so the cake type must be
				// set before preparation.
				Models.Pavilion01.Menu.Item item = Models.Pavilion01.Menu.itemMap[Models.Pavilion01.Cake.instance.cakeType];
				position = item.positionSelected;
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			scale = new Vector3(1.25f, 1.25f, 1.25f);
		}
	}
}
