/*
 * Loads an advertisement banner for the menu. After the base image setup, it asks a remote
 * endpoint for an application link of a fixed type and attaches a URLOpener built from the
 * response, so a tap can open an app or fall back to a web address. It then hands the image
 * reference back to RemoteImage for loading. When loading finishes, the enclosing Advertise is
 * shown; on a request error the enclosing Advertise object is destroyed, which removes the ad
 * entirely.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class AdvertiseImage : Image, IAssemblyRawImage
	{
		// ------------------------------
		//  Field
		// ------------------------------

		private const string ADVERTISE_TYPE_CODE = "10003";




		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			// The added prepare check always returns true, so it never holds preparation back.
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
			string requestURL = HTTP.CreateURLForAPI("/{locale}/common/get/application/link",  "service.example", HTTP.Protocol.HTTPS);
			Dictionary<string, object> requestParams = new Dictionary<string, object>();
			requestParams.Add("type", ADVERTISE_TYPE_CODE);
			RemoteImage.AddComponentTo(
				this,
				requestURL,
				requestParams,
				delegate(IDictionary json)
				{
					// Parse callback: returns the image reference RemoteImage should load, or an
					// empty string when the response has no application_link map. The app code and
					// the fallback URL each stay empty when their keys are missing.
					IDictionary links = json["application_link"] as IDictionary;
					if (links != null)
					{
						string openAppCode = string.Empty;
						string navigateURL = string.Empty;
						if (links["destination_application_map"] != null)
						{
							IDictionary apps = links["destination_application_map"] as IDictionary;
							if (apps["code"] != null)
							{
								openAppCode = (string)apps["code"];
							}
						}
						if (links["failover_url"] != null)
						{
							navigateURL = (string)links["failover_url"];
						}
						// The opener is attached before the image reference is returned, so the
						// tap target is in place by the time the image loads.
						URLOpener.AddComponentTo(this, openAppCode, navigateURL, true, true);
						return links["image"] as string;
					}
					else
					{
						return string.Empty;
					}
				},
				delegate
				{
					gameObject.GetComponentInParent<Advertise>().Show();
				},
				delegate(HTTP.ErrorCode errorCode, string errorMessage)
				{
					if (null != gameObject.GetComponentInParent<Advertise>())
					{
						Destroy(gameObject.GetComponentInParent<Advertise>().gameObject);
					}
				}
			);
		}

		#endregion
	}
}
