/*
 * The first building picture of an Item. Once a parent Item is found, Prepare has the Container
 * load the first building image URL into it, keyed by the menu id and sized by imageSize.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class ItemBuilding1 : Image, IAssemblyRawImage
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (null == this.GetItem()) return false;
				Container.instance.LoadImageToTexture(
					this.GetItem().data.applicationMenuId,
					this.GetItem().data.URLImageBuilding1,
					this,
					imageSize
				);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
