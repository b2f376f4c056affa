/*
 * Shows an AppLink's image as a banner: it takes its size and sorting order from the link, sits
 * one depth above it, loads the remote image from dataURI, and forwards presses to AppLink.Open.
 */
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class AppLinkBanner : Image, IAssemblyRawImage
			{
				public AppLink appLink = null;

				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						// Returns false until AppLink assigns itself right after instantiating
						// this banner.
						if(null == appLink)
						{
							return false;
						}

						depth = appLink.depth + 1;
						sortingOrder = appLink.sortingOrder;
						size = appLink.imageSize;
						imageSize = appLink.imageSize;

						return true;
					});
				}

				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					RemoteImage.AddComponentTo(this, appLink.dataURI);
					AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
				}

				void OnPointerDown(PointerEventData eventData)
				{
					appLink.Open();
				}
			}
		}
	}
}
