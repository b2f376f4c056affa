/*
 * Play button on a menu item that opens an introduction movie page through Application.OpenURL. A
 * tap only counts when its item is at RelativePosition.This. It then plays a sound, logs a
 * "Before" event and goes through Utilities.UI.ChildLock, whose first callback logs an "After"
 * event and opens the URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.UI.ChildLock;
using Image = ZennoVik.Assemblies.Core.Image;
using Application = UnityEngine.Application;

namespace ZennoVik.UI.Menu
{
	public class ButtonMoviePlay : Image, IAssemblySprite
	{
		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			AddEventHandler(EventTriggerType.PointerUp, DidFingerUp);
		}

		#endregion

		#region public

		public void DidFingerUp(PointerEventData e)
		{
			// Taps while the item is at any position other than This are ignored.
			if (this.GetItem().relativePosition != Item.RelativePosition.This)
			{
				return;
			}
			ResourceLoader.instance.PlaySE("ZennoVikMenu/SE_item", true);
			FlurryManager.logEvent("Action:Tap:Menu:Movie:{0:D4}:Before".Sprintf(this.GetItem().data.applicationId));
			Utilities.UI.ChildLock(delegate
				{
					FlurryManager.logEvent("Action:Tap:Menu:Movie:{0:D4}:After".Sprintf(this.GetItem().data.applicationId));
					// The protocol, domain and path each come from I18N, with a build-dependent
					// fallback: debug builds default to http and the stage domain. The {0} in the
					// path is filled with the item's applicationId, as are the {0:D4} slots in the
					// event names.
					Application.OpenURL("{0}://{1}{2}".Sprintf(I18N.GetString("webview_protocol", Debug.isDebugBuild ? "http" : "https"), I18N.GetString("webview_base_domain", Debug.isDebugBuild ? "wv.stage.service.example" : "wv.service.example"), I18N.GetString("webview_uri_introduction_movie", "/ja_JP/common/app/introduction?application_id={0}").Sprintf(this.GetItem().data.applicationId)));
				},
				null
			);
		}

		#endregion
	}
}
