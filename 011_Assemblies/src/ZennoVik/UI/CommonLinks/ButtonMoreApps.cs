/*
 * Sprite button that, after the child lock, shows the more-apps screen, and adds its label child
 * when performed.
 */
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.ChildLock;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class ButtonMoreApps : Image, IAssemblySprite
			{
				public override void Prepare()
				{
					base.Prepare();


					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());
					
					AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);

					Instantiate<ButtonMoreAppsLabel>();
				}
				
				void OnPointerDown(PointerEventData eventData)
				{
					// Logged on every tap, before the child lock.
					FlurryManager.logEvent("{0}_Action:Tap:Top:MoreApps".Sprintf(Libraries.I18N.currentLanguageCode));
					
					Utilities.UI.ChildLock(() =>
					             {
						// Container resolves to CommonLinks.Container, because types in the
						// enclosing namespace take precedence over the imported ChildLock
						// namespace.
						Root.currentRoot.ShowContainer<Container>();
					});
				}
			}
		}
	}
}
