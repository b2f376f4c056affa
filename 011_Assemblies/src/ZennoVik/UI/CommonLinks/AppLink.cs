/*
 * Fetches a link advertisement for one numeric type from the API, stores its destination URL,
 * failover URL and image URI, then builds either a banner or an icon-on-pedestal child that shows
 * the image. Prepare refuses to proceed while type is Unknown; Perform starts the load; a
 * successful response runs OnFinishLoadAdvertise, which also attaches the URLOpener used by Open.
 * Taps on the children call Open, which logs the tap and opens the link only from inside the
 * callback given to Utilities.UI.ChildLock.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.UI.ChildLock;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class AppLink : ZennoVik.Assemblies.Core.Rect
			{
				/// <summary>
				/// Numeric values are sent to the API as the advertisement type and appear by name
				/// in analytics labels.
				/// </summary>
				public enum Type
				{
					Unknown				= -1,

					GasolinePayment		= 3,
					DentistPayment		= 4,

					HamburgTitle		= 201,
					HamburgPayment		= 202,

					Evdevia			= 601,
					EvdeviaTitle		= 603,
					GccTitleAd			= 10601,
					GccTitleAdShowButton = 10603,
					GccLast				= 10602,

					InternalAdvertise	= 10001,
					ExternalAdvertise	= 10002,
				}

				/// <summary>
				/// Selects the child built on success; any other value builds none but still
				/// attaches the URLOpener.
				/// </summary>
				public enum Mode
				{
					Banner = 1,
					Icon = 2,
				}

				public enum LoadState
				{
					Success = 0,
					Failure = 1,
					Loadind = 2,
				}

				Mode _mode;
				public Mode mode
				{
					get { return _mode; }
					set
					{
						if(_mode != value)
						{
							_mode = value;
						}
					}
				}

				Vector2 _imageSize = Vector2.zero;
				public Vector2 imageSize
				{
					get { return _imageSize; }
					set
					{
						if(_imageSize != value)
						{
							_imageSize = value;
						}
					}
				}

				Type _type = Type.Unknown;
				public Type type
				{
					get { return _type; }
					set
					{
						if(_type != value)
						{
							_type = value;
						}
					}
				}

				string _urlNormal = string.Empty;
				public string urlNormal
				{
					get { return _urlNormal; }
					set
					{
						if(_urlNormal != value)
						{
							_urlNormal = value;
						}
					}
				}

				string _urlFailover = string.Empty;
				public string urlFailover
				{
					get { return _urlFailover; }
					set
					{
						if(_urlFailover != value)
						{
							_urlFailover = value;
						}
					}
				}

				string _dataURI = string.Empty;
				public string dataURI
				{
					get { return _dataURI; }
					set
					{
						if(_dataURI != value)
						{
							_dataURI = value;
						}
					}
				}

				/// <summary>
				/// Starts at Loadind, becomes Failure on a failed load and Success once
				/// OnFinishLoadAdvertise runs.
				/// </summary>
				LoadState _loadState = LoadState.Loadind;
				public LoadState loadState
				{
					get { return _loadState; }
				}

				URLOpener _urlOpener = null;

				public override void Prepare()
				{
					base.Prepare();

					onPrepareDelegateList.Add(() =>
					{
						if(Type.Unknown == type)
						{
							return false;
						}

						return true;
					});
				}

				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					LoadAdvertise();
				}

				/// <summary>
				/// One onFailure serves every failed path: no connection, the API's failure
				/// callback, or a response without a found link.
				/// </summary>
				public void LoadAdvertise()
				{
					API.OnFailureLoadAdvertise onFailure = () =>
					{
						_loadState = LoadState.Failure;

						SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "AppLink:Failure:{0}".Sprintf(type.ToString()));
					};

					API.OnSuccessLoadAdvertise onSuccess = (System.Collections.IDictionary json) =>
					{
						// A response counts only with a positive found_count and an
						// application_link entry; e.g. found_count 0 goes to onFailure. Inside it,
						// destination_application_map.code gives urlNormal and failover_url gives
						// urlFailover, each left unchanged when absent.
						if(null != json && null != json["found_count"] && 0 < (long) json["found_count"] && null != json["application_link"])
						{
							var info = json["application_link"] as System.Collections.IDictionary;

							if(null != info["destination_application_map"])
							{
								var destinationApplicationMap = info["destination_application_map"] as System.Collections.IDictionary;

								if(null != destinationApplicationMap["code"])
								{
									urlNormal = (string) destinationApplicationMap["code"];
								}
							}

							if(null != info["failover_url"])
							{
								urlFailover = (string) info["failover_url"];
							}
							
							// image is read without a presence check and becomes the URI the
							// banner or icon loads.
							dataURI = (string) info["image"];

							OnFinishLoadAdvertise();
						}
						else
						{
							onFailure();
						}
					};


					// Without a connection no request is made and failure is reported at once.
					if(ZennoVik.Utilities.HTTP.isConnected)
					{
						API.GetAdvertise(onSuccess, onFailure, (int) type);
					}
					else
					{
						onFailure();
					}
				}

				public void OnFinishLoadAdvertise()
				{
					_loadState = LoadState.Success;

					switch(mode)
					{
						case Mode.Banner:
						{
							AppLinkBanner appLinkBanner = Instantiate<AppLinkBanner>();
							appLinkBanner.appLink = this;
						}
						break;
						
						case Mode.Icon:
						{
							AppLinkIconPedestal appLinkIconPedestal = Instantiate<AppLinkIconPedestal>();
							appLinkIconPedestal.appLink = this;
						}
						break;
					}

					// Only assigned here, after the children that call Open have been created.
					_urlOpener = URLOpener.AddComponentTo(this, urlNormal, urlFailover, false, false);

					FlurryManager.logEvent("View:AppLink:{0}".Sprintf(type));

					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "AppLink:Success:{0}".Sprintf(type.ToString()));
				}

				public virtual void Open()
				{
					FlurryManager.logEvent("Action:Tap:AppLink:{0}:Banner:Before".Sprintf(type));

					SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "AppLink:{0}:Banner:Before".Sprintf(type.ToString()));

					// The After events and the URL open sit inside the ChildLock callback, so they
					// happen only when it is invoked; Before is logged on every call.
					Utilities.UI.ChildLock(() =>
					             {
						FlurryManager.logEvent("Action:Tap:AppLink:{0}:Banner:After".Sprintf(type));

						SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "AppLink:{0}:Banner:After".Sprintf(type.ToString()));

						_urlOpener.OpenURL();
					});
				}
			}
		}
	}
}
