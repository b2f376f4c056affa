/*
 * Draws a pedestal sprite from the CommonLinks sheet for an app link, then creates the AppLinkIcon
 * and passes it the same AppLink.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class AppLinkIconPedestal : Image, IAssemblySprite
			{
				public AppLink appLink = null;
				
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						if(null == appLink)
						{
							return false;
						}

						sortingOrder = appLink.sortingOrder+1;

						sortingOrder = appLink.sortingOrder;
						spriteSheetName = "CommonLinks";
						// The image name follows the link's anchor, converted by ToLowerSnakeCase
						// and appended to app_link_icon_pedestal_, so each anchor used needs its
						// own sprite.
						imageName = "app_link_icon_pedestal_{0}".Sprintf(appLink.anchor.ToString().ToLowerSnakeCase());

						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					AppLinkIcon appLinkIcon = Instantiate<AppLinkIcon>();
					appLinkIcon.appLink = appLink;
				}
			}
		}
	}
}
