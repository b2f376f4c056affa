/*
 * The tappable banner picture of an Item. Prepare has the Container load the item's banner URL
 * into this image. Perform enables input only for the centered item, attaches a URLOpener built
 * from the scheme and market URLs, and registers a pointer-up handler. On release it plays a sound
 * and logs an analytics tap. It then either opens the URL through ChildLock or starts the pavilion
 * named by the item's code.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Behaviours;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
using UnityEngine.EventSystems;
using UnityModule;

namespace ZennoVik.UI.Menu
{
	public class ItemBannerImage : Image, IAssemblyRawImage
	{
		URLOpener _urlOpener;

		public override void Prepare ()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// Fails this step until the object sits under an Item, because the menu id and the
				// URL come from that item's data.
				if (null == this.GetItem()) return false;

				Container.instance.LoadImageToTexture(
					this.GetItem().data.applicationMenuId,
					this.GetItem().data.URLImageBanner,
					this,
					imageSize
				);
				
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());

			// Only offset 0 starts receptive. Item.Move switches input on and off as items pass
			// through center.
			if ((int)this.GetItem().relativePosition == 0)
			{
				eventReceivable = true;
			}

			_urlOpener = URLOpener.AddComponentTo(this, this.GetItem().data.URLScheme, this.GetItem().data.URLMarket);

			AddEventHandler(EventTriggerType.PointerUp, DidPointerUp);
		}

		public void DidPointerUp(PointerEventData e)
		{
			ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_item");
			switch (this.GetItem().data.type)
			{
				case Item.Type.App:
				{
					FirebaseAnalytics.LogEvent("tap", new Parameter("pavilion", "top"), new Parameter("screen", "main"), new Parameter("item", "app"), new Parameter("url", this.GetItem().data.URLScheme));

					// The URL is opened inside the callback given to ChildLock, not directly.
					Utilities.UI.ChildLock(() =>
					{
						_urlOpener.OpenURL();
					});
				}
				break;

				case Item.Type.Bundle:
				{
					FirebaseAnalytics.LogEvent("tap", new Parameter("pavilion", "top"), new Parameter("screen", "main"), new Parameter("item", "bundle"), new Parameter("url", this.GetItem().data.URLMarket));

					Utilities.UI.ChildLock(() =>
					{
						_urlOpener.OpenURL();
					});
				}
				break;

				case Item.Type.Pavilion:
				{
					UnityModule.SingletonMonoBehaviour<Firebase.Utility.LifecycleHandler>.Instance.ClearPavilionAndScreen();
					FirebaseAnalytics.LogEvent("tap", new Parameter("pavilion", "top"), new Parameter("screen", "main"), new Parameter("item", "pavilion"), new Parameter("url", this.GetItem().data.code));

					// Input is switched off before the pavilion starts, so later taps on this
					// banner are not received.
					eventReceivable = false;
					
					// Prefers the Container's onStartPavilion callback; without one, it loads the
					// scene named by the item's code.
					if (Container.instance.onStartPavilion != null)
					{
						Container.instance.onStartPavilion(this.GetItem().data.code);
					}
					else
					{
						SceneManager.LoadScene(this.GetItem().data.code);
					}
				}
				break;
			}
		}
	}
}
