/*
 * Opens the agreement web page from a sprite button, with the page opened only inside the callback
 * passed to Utilities.UI.ChildLock.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine.EventSystems;
using UnityEngine;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class ButtonAgreement : Image, IAssemblySprite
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
				}
				
				void OnPointerDown(PointerEventData eventData)
				{
					// Logged with the language code as prefix; the After event below is logged
					// only when the callback runs.
					FlurryManager.logEvent("{0}_Action:Tap:Top:Agreement:Before".Sprintf(Libraries.I18N.currentLanguageCode));
					Utilities.UI.ChildLock(() =>
					             {
						FlurryManager.logEvent("{0}_Action:Tap:Top:Agreement:After".Sprintf(Libraries.I18N.currentLanguageCode));
						
						Utilities.Application.OpenURL("{0}://{1}{2}".Sprintf(
							Libraries.I18N.GetString("webpage_protocol", Debug.isDebugBuild ? "http" : "https"),
							Libraries.I18N.GetString("webpage_base_domain", Debug.isDebugBuild ? "wv.stage.webview.example" : "wv.webview.example"),
							Libraries.I18N.GetString("webpage_uri_agreement")));
					});
				}
			}
		}
	}
}
