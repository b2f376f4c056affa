/*
 * The second building picture of an Item. It loads the same way as the first but from the second
 * building URL, and its step fails until a parent Item is found.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace ZennoVik.UI.Menu
{
	public class ItemBuilding2 : Image, IAssemblyRawImage
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (null == this.GetItem()) return false;
				Container.instance.LoadImageToTexture(
					this.GetItem().data.applicationMenuId,
					this.GetItem().data.URLImageBuilding2,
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
