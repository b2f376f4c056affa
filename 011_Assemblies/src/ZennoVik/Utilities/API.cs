/*
 * Builds backend URLs and sends device, push-token, advertisement and announcement requests
 * through HTTP. Each public method builds its URL with CreateURL and wraps its work in HTTP
 * success and failure delegates. It then issues the request with the same trailing arguments
 * (true, 30.0f, 3). Responses are parsed with MiniJSON. RegisterUserDevice stores the server's
 * device id and the sent hash in PreviewLabs.PlayerPrefs under the two public keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using ZennoVik.Libraries;
using MiniJSON;
using UnityEngine;

namespace ZennoVik.Utilities
{
  public class API
  {
    #region Constant
    /// <summary>
    /// Key under which RegisterUserDevice saves the numeric id from the server's user_device
    /// object.
    /// </summary>
    public const string PLAYER_PREF_KEY_USER_DEVICE_ID   = "ZennoVik.Utilities.API.userDeviceId";
    public const string PLAYER_PREF_KEY_USER_DEVICE_HASH = "ZennoVik.Utilities.API.userDeviceHash";

    /// <summary>
    /// Every path holds a {locale} placeholder that CreateURL replaces, and each begins with "/"
    /// because no separator is added between host and path.
    /// </summary>
    private const string API_URI_USER_DEVICE_REGISTER = "/{locale}/common/set/user/device/register";
    private const string API_URI_USER_TOKEN_REGISTER  = "/{locale}/common/set/user/token/register";
    private const string API_URI_USER_TOKEN_REMOVE    = "/{locale}/common/set/user/token/remove";
    private const string API_URI_GET_ADVERTISE        = "/{locale}/common/get/application/link";
    private const string API_URI_GET_ANNOUNCEMENT     = "/{locale}/common/get/announcement";
    #endregion

    #region Properties
    /// <summary>
    /// Debug builds use http with the stage host below; other builds use https with the other host.
    /// </summary>
    private static string API_PROTOCOL {
      get {
        if (Debug.isDebugBuild) return "http";
        return "https";
      }
    }

    private static string API_BASE_DOMAIN {
      get {
        if (Debug.isDebugBuild) return "api.stage.service.example";
        return "api.service.example";
      }
    }
    #endregion

    protected static string CreateURL(string path) {
      return string.Format("{0}://{1}{2}", API_PROTOCOL, API_BASE_DOMAIN, path.Replace("{locale}", I18N.currentLocale.ToString()));
    }

    public static void RegisterUserDevice() {
      string url = CreateURL(API_URI_USER_DEVICE_REGISTER);

      // The hash is computed once so the value sent is the same value saved on success.
      string hash = DeviceUtil.CreateDeviceHash();

      HTTP.OnSuccessDelegate onSuccess = (responseText, responseHeaders) => {
        IDictionary json = Json.Deserialize(responseText) as IDictionary;

        // The response must hold a user_device object with an integer id; MiniJSON yields integers
        // as long, so it is unboxed as long before narrowing to int.
        IDictionary userDevice = json["user_device"] as IDictionary;

        PreviewLabs.PlayerPrefs.SetInt(PLAYER_PREF_KEY_USER_DEVICE_ID, (int)((long)userDevice["id"]));
        PreviewLabs.PlayerPrefs.SetString(PLAYER_PREF_KEY_USER_DEVICE_HASH, hash);
      };

      // Failure is only logged and nothing is stored.
      HTTP.OnFailureDelegate onFailure = (errorCode, errorMessage) => {
        Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");
      };

      HTTP.GET(url, new Dictionary<string, object>() {
        { "hash", hash },
      }, null, true, 30.0f, 3, onSuccess, null, onFailure);
    }

    #region for OnSuccessLoadAdvertise
    public delegate void OnSuccessLoadAdvertise(IDictionary json);
    public delegate void OnFailureLoadAdvertise();
    #endregion
    /// <summary>
    /// Passes -1, which the three-argument form sends as an empty "type" value.
    /// </summary>
    public static void GetAdvertise(OnSuccessLoadAdvertise onSuccessLoadAdvertise, OnFailureLoadAdvertise onFailureLoadAdvertise) {
      GetAdvertise(onSuccessLoadAdvertise, onFailureLoadAdvertise, -1);
    }
    public static void GetAdvertise(OnSuccessLoadAdvertise onSuccessLoadAdvertise, OnFailureLoadAdvertise onFailureLoadAdvertise, int type) {
      string url = CreateURL(API_URI_GET_ADVERTISE);

      // The caller gets the parsed object, which is null when the body is not a JSON object
      // because of the "as" cast.
      HTTP.OnSuccessDelegate onSuccess = (responseText, responseHeaders) => {
        IDictionary json = Json.Deserialize(responseText) as IDictionary;

        onSuccessLoadAdvertise(json);
      };

      // The caller's failure callback gets no details; the code and message go only to the log.
      HTTP.OnFailureDelegate onFailure = (errorCode, errorMessage) => {
        Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");

        onFailureLoadAdvertise();
      };

      // A negative type sends an empty string; 0 or more sends its decimal text, e.g. 2 becomes
      // "2".
      HTTP.GET(url, new Dictionary<string, object>() {
        { "type", type >= 0 ? type.ToString() : String.Empty},
      }, null, true, 30.0f, 3, onSuccess, null, onFailure);
    }

    #region for OnSuccessLoadAnnouncement
    public delegate void OnSuccessLoadAnnouncement(IDictionary json);
    public delegate void OnFailureLoadAnnouncement();
    #endregion
    /// <summary>
    /// Same shape as GetAdvertise, differing only in endpoint and delegate types.
    /// </summary>
    public static void GetAnnouncement(OnSuccessLoadAnnouncement onSuccessLoadAnnouncement, OnFailureLoadAnnouncement onFailureLoadAnnouncement) {
      GetAnnouncement(onSuccessLoadAnnouncement, onFailureLoadAnnouncement, -1);
    }
    public static void GetAnnouncement(OnSuccessLoadAnnouncement onSuccessLoadAnnouncement, OnFailureLoadAnnouncement onFailureLoadAnnouncement, int type) {
      string url = CreateURL(API_URI_GET_ANNOUNCEMENT);

      HTTP.OnSuccessDelegate onSuccess = (responseText, responseHeaders) => {
        IDictionary json = Json.Deserialize(responseText) as IDictionary;

        onSuccessLoadAnnouncement(json);
      };

      HTTP.OnFailureDelegate onFailure = (errorCode, errorMessage) => {
        Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");

        onFailureLoadAnnouncement();
      };

      HTTP.GET(url, new Dictionary<string, object>() {
        { "type", 0 <= type ? type.ToString() : String.Empty},
      }, null, true, 30.0f, 3, onSuccess, null, onFailure);
    }

    /// <summary>
    /// Success is ignored and failure only logged; Application.OnTokenReceived calls this for each
    /// received push token.
    /// </summary>
    public static void RegisterUserToken(string token) {
      string url = CreateURL(API_URI_USER_TOKEN_REGISTER);

      HTTP.OnSuccessDelegate onSuccess = (responseText, responseHeaders) => {};

      HTTP.OnFailureDelegate onFailure = (errorCode, errorMessage) => {
        Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");
      };

      HTTP.POST(url, new Dictionary<string, object>() {
        { "token", token },
      }, null, true, 30.0f, 3, onSuccess, null, onFailure);
    }

    /// <summary>
    /// Same as RegisterUserToken but against the remove endpoint.
    /// </summary>
    public static void RemoveUserToken(string token) {
      string url = CreateURL(API_URI_USER_TOKEN_REMOVE);

      HTTP.OnSuccessDelegate onSuccess = (responseText, responseHeaders) => {};

      HTTP.OnFailureDelegate onFailure = (errorCode, errorMessage) => {
        Debug.LogError("An error occured! [" + errorCode + ": " + errorMessage + "]");
      };

      HTTP.POST(url, new Dictionary<string, object>() {
        { "token", token },
      }, null, true, 30.0f, 3, onSuccess, null, onFailure);
    }
  }
}
