/*
 * Advert banner that requests at most one advert per time window. After Perform, OnPerform
 * compares the current time with the stored shown-timestamp. If the window has passed, it requests
 * an advert, keeps the image URI and link URLs, saves a new timestamp, and attaches a remote image
 * and a URL opener. Show starts a load whenever no image URI is held yet, and scales the banner in
 * only once one exists. A tap passes through ChildLock before the link opens. Any failure marks
 * the banner not ready and asks Container.instance to disable it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours.UI;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using ZennoVik.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Data;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Title
{
	public class AdvertiseBanner : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage, IPointerDownHandler
	{
		private bool _ready;
		public bool ready
		{
			get
			{
				return _ready;
			}
			set
			{
				if (_ready != value)
				{
					_ready = value;
				}
			}
		}

		/// <summary>
		/// Window length in the units of UnixTimestamp: 24 in debug builds and 24 × 3600 = 86400
		/// otherwise.
		/// </summary>
		private int DURATION_SHOW_ADVERTISE;

		private string urlNormal;
		private string urlFailover;
		private string dataUri;

		private AdvertiseButtonClose buttonClose;

		private ZennoVik.Behaviours.URLOpener urlOpener;

		#region Override methods
		public override void Prepare()
		{
			base.Prepare();

			didPerformDelegateList.Add(OnPerform);
			
			// 処理を軽くするため24倍して以下で判定に使用する
			DURATION_SHOW_ADVERTISE = 24 * (UnityEngine.Debug.isDebugBuild ? 1 : 3600);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			buttonClose = Instantiate<AdvertiseButtonClose>();
			buttonClose.banner = this;
		}
		#endregion

		private void OnPerform()
		{
			// Example: with now = 100000 and a window of 86400, any stored timestamp above 13600
			// means the last load was within the window. No request is then made and ready stays
			// false.
			if ((int)DateTimeExtension.UnixTimestamp(DateTime.UtcNow) - DURATION_SHOW_ADVERTISE < Models.Pavilion02.GameData.GetAdvertiseShownTimestamp())
			{
				ready = false;
			}
			else
			{
				Load();
			}
		}

		private void Load()
		{
			ZennoVik.Utilities.API.OnFailureLoadAdvertise onFailure = delegate() {
				ready = false;
				// Disabling happens through a sequence after a 0.1-second wait rather than as a
				// direct call.
				sequence
					.Init("DisableAdvertiseBanner")
					.Wait(0.1f)
					.Add(() => Container.instance.DisableAdvertiseBanner())
					.Run();
			};

			ZennoVik.Utilities.API.OnSuccessLoadAdvertise onSuccess = delegate(IDictionary json) {
				// An advert counts as found only when json is not null, found_count is positive
				// and application_link is present. Anything else goes to onFailure.
				if ((json != null) && (json["found_count"] != null) && (0 < (long)json["found_count"]) && (json["application_link"] != null))
				{
					IDictionary applicationLink = json["application_link"] as IDictionary;

					if (applicationLink["destination_application_map"] != null)
					{
						IDictionary destinationApplicationMap = applicationLink["destination_application_map"] as IDictionary;

						if (destinationApplicationMap["code"] != null)
						{
							// urlNormal and urlFailover keep any earlier values when their keys
							// are missing.
							urlNormal = (string)destinationApplicationMap["code"];
						}
					}

					if (applicationLink["failover_url"] != null)
					{
						urlFailover = (string)applicationLink["failover_url"];
					}

					dataUri = (string)applicationLink["image"];

					OnFinishLoadAdvertise();
					FlurryManager.logEvent("View:Pavilion02:Advertise:Title");
					return;
				}
				else
				{
					onFailure();
				}
			};

			// Without a connection the failure path runs at once, with no request sent.
			if (ZennoVik.Utilities.HTTP.isConnected)
			{
				ZennoVik.Utilities.API.GetAdvertise(onSuccess, onFailure, 201);
			}
			else
			{
				onFailure();
			}
		}

		private void OnFinishLoadAdvertise()
		{
			ready = true;

			//ローカル保存。
			Models.Pavilion02.GameData.SetAdvertiseShownTimestamp();

			//イメージ読込。
			RemoteImage.AddComponentTo(this, dataUri);

			//リンク登録。
			urlOpener = URLOpener.AddComponentTo(this, urlNormal, urlFailover);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			//一定時間は多重起動禁止。
			eventReceivable = false;
			
			// Reception returns after 0.5 seconds, whatever happens in the lock dialog.
			sequence.Init("PreventContinuousTap")
				.Wait(0.5f)
				.Add(() => eventReceivable = true)
				.Run();
			FlurryManager.logEvent("Action:Tap:Pavilion02:Advertise:Title:Before");
			//オープン前にペアレントロック用のダイアログ表示
			//ロック解除した場合のみリンクを開く。
			ZennoVik.Utilities.UI.ChildLock(() => {
				FlurryManager.logEvent("Action:Tap:Pavilion02:Advertise:Title:After");
				urlOpener.OpenURL();
			});
		}

		public void Show()
		{
			// When no image URI is held, for example because the window check skipped loading, a
			// new request starts here without checking the window.
			if (string.IsNullOrEmpty(dataUri))
			{
				Load();
			}
			
			sequence.Init("ShowAdvertiseBanner")
				.WaitForResult(() => {
					if (string.IsNullOrEmpty(dataUri))
					{
						return false;
					}

					return true;
				})
				.ScaleToWithWait(this, new Vector3(1.0f, 1.0f, 1.0f), 0.5f, EaseType.easeOutBack, LoopType.none)
				.Run();
		}

		public void Hide()
		{
			// Scaling to zero hides the banner, and Show scales it back to 1.
			ScaleTo(Vector3.zero, 0.5f, EaseType.easeInBack, LoopType.none);
		}
	}
}
