/*
 * Shows one advertisement banner at the end of the Pavilion01 flow and opens its link on tap.
 * Perform starts a chain of API.GetAdvertise requests. The request keyed 10602 goes first. If the
 * current cake type has an entry in advertiseTypeMap, its key is tried next, and the key 6 is
 * tried last. checkJson both tests each reply and, when the reply qualifies, applies it by loading
 * the remote image and building the URLOpener. If every request fails, or there is no connection,
 * the failure callback shows a bundled offline image with localized URLs. Either outcome reports
 * back to the Last Container so it can show the surrounding frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.Networking;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;
using ZennoVik.UI.ChildLock;

namespace Assemblies.Pavilion01.Last
{
    public class AdvertiseImage : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage
    {
        /// <summary>
        /// Cleared on every tap; Container.OnApplicationPause sets it back to true.
        /// </summary>
        public bool successOpenURL = false;
        /// <summary>
        /// Link and fallback link taken from the last reply that passed checkJson; they stay empty,
        /// or keep earlier values, when a reply lacks those keys.
        /// </summary>
        private string _urlNormal = string.Empty;
        private string _urlFailover = string.Empty;

        /// <summary>
        /// Maps a cake type to the key sent with the second, cake-specific request. Cake11 and
        /// Cake11_2 share 611. A cake type missing here skips straight from the first request to
        /// the key 6.
        /// </summary>
        private static Dictionary<Models.Pavilion01.Enumerates.CakeType, int> advertiseTypeMap = new Dictionary<Models.Pavilion01.Enumerates.CakeType, int>
        {
            { Models.Pavilion01.Enumerates.CakeType.Special, 607 },
            { Models.Pavilion01.Enumerates.CakeType.Cake08, 608 },
            { Models.Pavilion01.Enumerates.CakeType.Cake09, 609 },
            { Models.Pavilion01.Enumerates.CakeType.Cake10, 610 },
            { Models.Pavilion01.Enumerates.CakeType.Cake11, 611 },
            { Models.Pavilion01.Enumerates.CakeType.Cake11_2, 611 },
            { Models.Pavilion01.Enumerates.CakeType.Cake12, 612 },
            { Models.Pavilion01.Enumerates.CakeType.Cake13, 613 },
            { Models.Pavilion01.Enumerates.CakeType.Cake14, 614 },
            { Models.Pavilion01.Enumerates.CakeType.Cake15, 615 },
            { Models.Pavilion01.Enumerates.CakeType.Cake16, 616 },
            { Models.Pavilion01.Enumerates.CakeType.Cake17, 617 },
            { Models.Pavilion01.Enumerates.CakeType.Cake18, 618 },
            { Models.Pavilion01.Enumerates.CakeType.Cake19, 619 },
            { Models.Pavilion01.Enumerates.CakeType.Cake20, 620 },
            { Models.Pavilion01.Enumerates.CakeType.Cake21, 621 },
            { Models.Pavilion01.Enumerates.CakeType.Cake22, 622 },
            { Models.Pavilion01.Enumerates.CakeType.Cake23, 623 },
            { Models.Pavilion01.Enumerates.CakeType.Cake24, 624 },
            { Models.Pavilion01.Enumerates.CakeType.Cake25, 625 },
            { Models.Pavilion01.Enumerates.CakeType.Cake26, 626 },
            { Models.Pavilion01.Enumerates.CakeType.Cake27, 627 },
            { Models.Pavilion01.Enumerates.CakeType.Cake28, 628 },
            { Models.Pavilion01.Enumerates.CakeType.Cake29, 629 },
            { Models.Pavilion01.Enumerates.CakeType.Cake30, 630 }
        };

        /// <summary>
        /// Built by whichever path ends the load, from the reply's links or the offline ones;
        /// OnPointerDown opens it.
        /// </summary>
        private URLOpener urlOpener;

        public AdvertiseImage()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            // Adds a preparation step with no work of its own that reports success.
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            // Runs the base image setup to completion before any request starts.
            yield return StartCoroutine(base.Perform());

            // Fallback used when no reply qualifies: it takes the localized offline URLs with the
            // Android failover entry and the bundled offline image, makes the image visible, and
            // tells the Container the load failed so it still shows the frame.
            API.OnFailureLoadAdvertise failureLoadAdvertiseCallback = () => {
                urlOpener = URLOpener.AddComponentTo(this, I18N.GetString("Advertise.Offline.UrlNormal"), I18N.GetString("Advertise.Offline.UrlFailover.Android"), false);
                imageName = "Pavilion01/Last/offline_ad";
                alpha = 1f;
                Container.instance.OnLoadFailedAdvertise();
            };

            // Used only for the last request in the chain; a qualifying reply was already applied
            // inside checkJson, so only the failure case needs handling here.
            API.OnSuccessLoadAdvertise successLoadAdvertiseCallback = json => {
                if (!checkJson(json))
                {
                    failureLoadAdvertiseCallback();
                    return;
                }
            };

            // Without a connection no request is sent and the offline banner is shown at once.
            if (HTTP.isConnected)
            {

                // First request; a reply that passes checkJson is applied inside it and ends the
                // chain. Example: for cake type Cake12 the first reply has found_count 0, so the
                // key 612 is tried. If that reply also fails, the key 6 is tried, and if that too
                // fails or errors, the offline banner is used.
                API.GetAdvertise(json =>
                {
                    if (!checkJson(json))//通常の広告表示が出来ていなければ 
                    {
                        if (advertiseTypeMap.ContainsKey(Models.Pavilion01.Cake.instance.cakeType))  //  商品別に広告があれば 
                        {
                            API.GetAdvertise((json2) => {
                                if (!checkJson(json2))//  商品別広告で広告データがなければ 
                                {
                                    API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);

                                }
                            
                            }, () => {
                                API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);
                            }, advertiseTypeMap[Models.Pavilion01.Cake.instance.cakeType]);
                        }
                        else//  商品別広告がなければ 
                        {
                            API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);
                        }
                    }
                }, () =>
                {
                   
                    // The error path of the first request falls into the same cake-specific and
                    // then key-6 sequence as an empty reply does.
                    if (advertiseTypeMap.ContainsKey(Models.Pavilion01.Cake.instance.cakeType))  //  商品別に広告があれば 
                        {
                        API.GetAdvertise((json2) => {
                                if (!checkJson(json2))//  商品別広告で広告データがなければ 
                                {
                                    API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);
                                }
                        } , () => {
                            API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);
                        }, advertiseTypeMap[Models.Pavilion01.Cake.instance.cakeType]);
                    }
                    else  //  商品別広告がなければ 
                    {
                        API.GetAdvertise(successLoadAdvertiseCallback, failureLoadAdvertiseCallback, 6);
                    }
                }, 10602);
            }
            else
            {
                failureLoadAdvertiseCallback();
            }

            // Registered right after the requests are sent, not when they finish; the replies
            // arrive later through the callbacks.
            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
        }

        /// <summary>
        /// Handles a tap: logs a before event, opens the link from inside the callback given to
        /// UI.ChildLock, and blocks further taps for half a second.
        /// </summary>
        private void OnPointerDown(PointerEventData eventData)
        {
            successOpenURL = false;
            // Turned off here and back on 0.5 s later by the Delay sequence below.
            eventReceivable = false;

            FlurryManager.logEvent("Action:Tap:Pavilion01:Advertise:{0}:Banner:Before".Sprintf(Models.Pavilion01.Cake.instance.cakeType.ToString()));
            
            // The After event and the URL open only happen if ChildLock runs this callback.
            UI.ChildLock(() => {
                FlurryManager.logEvent("Action:Tap:Pavilion01:Advertise:{0}:Banner:After".Sprintf(Models.Pavilion01.Cake.instance.cakeType.ToString()));
                urlOpener.OpenURL();
            });
            
            sequence.InitOrLoad("Delay", false)
                .Wait(.5f)
                .Add(() =>
                {
                    eventReceivable = true;
                })
                .Run();
        }

        /// <summary>
        /// Tests a reply and, when it qualifies, applies it, so a true result also means the
        /// banner, opener and frame have been set up. A reply qualifies when it is non-null, its
        /// found_count is a boxed long above 0, and it has application_link. Example: found_count 1
        /// with destination_application_map.code and failover_url sets both URLs; found_count 0
        /// returns false and changes nothing.
        /// </summary>
        private bool checkJson(IDictionary json)
        {
            if (json != null && json["found_count"] != null && (long)json["found_count"] > 0 && json["application_link"] != null)
            {
                IDictionary application_link = json["application_link"] as IDictionary;
                if (application_link["destination_application_map"] != null)
                {
                    IDictionary destination_application_map = application_link["destination_application_map"] as IDictionary;
                    if (destination_application_map["code"] != null)
                    {
                        _urlNormal = (string)destination_application_map["code"];
                    }
                }
                if (application_link["failover_url"] != null)
                {
                    _urlFailover = (string)application_link["failover_url"];
                }

                alpha = 1f;
                // Loads the banner from the reply's image field, which is read here without a null
                // check.
                RemoteImage.AddComponentTo(this, (string)application_link["image"]);
                urlOpener = URLOpener.AddComponentTo(this, _urlNormal, _urlFailover, false);

                FlurryManager.logEvent("View:Pavilion01:Advertise:{0}".Sprintf(Models.Pavilion01.Cake.instance.cakeType.ToString()));

                alpha = 1f;
                // Lets the Container make its advertisement frame visible.
                Container.instance.OnLoadAdvertise();
                return true;
            }

            return false;
        }
    }
}
