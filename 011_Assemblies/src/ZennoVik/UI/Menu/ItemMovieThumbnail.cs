/*
 * The preview picture for an Item's movie. Once a parent Item is found, Prepare has the Container
 * load the movie image URL into it. This is the same URL whose presence makes Item create the
 * movie panel.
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
	public class ItemMovieThumbnail : Image, IAssemblyRawImage
	{
		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				if (null == this.GetItem()) return false;

				Container.instance.LoadImageToTexture(
					this.GetItem().data.applicationMenuId,
					this.GetItem().data.URLImageMovie,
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
