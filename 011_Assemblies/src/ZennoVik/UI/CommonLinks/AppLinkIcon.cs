/*
 * Shows an AppLink's image as the icon on its pedestal: it copies the link's sorting order and
 * image size, loads the remote image from dataURI and forwards presses to AppLink.Open.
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
			public class AppLinkIcon : Image, IAssemblyRawImage
			{
				public AppLink appLink = null;
				
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						// Fails until AppLinkIconPedestal passes on its appLink; unlike the
						// banner, depth is not raised above the link.
						if(null == appLink)
						{
							return false;
						}

						sortingOrder = appLink.sortingOrder+2;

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
