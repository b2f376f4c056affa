/*
 * Holds the banner list parsed from a remote JSON file and the one banner chosen for a place. Load
 * fetches the JSON and picks a banner by place code. It then downloads that banner's image and, if
 * it has one, its icon, each step starting from the previous step's success callback. Every path,
 * success or failure, ends by setting Loaded to true, and every failure leaves Instance null, so
 * callers wait for Loaded and then check Instance. Ids of shown banners are kept across runs in
 * PlayerPrefs as a comma-separated string.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using System.IO;
using System;
using ZennoVik.Utilities;
using ZennoVik.Libraries;

namespace ZennoVik.UI.Menu
{
	
	
	/// <summary>
	/// Popup model banner.
	/// </summary>
	[System.Serializable]
	public class PopupModelBanners
	{
		#region public property
		private const string JSON_FILE_URL_DOMAIN_DEVELOPMENT = "https://content-dev.example/";
		private const string JSON_FILE_URL_DOMAIN_PRODUCTION = "https://content.example/";
		private const string JSON_FILE_URL_PATH = "Data/ad/banner.json";
		private const string PREFS_KEY_SHOWN_POPUP_BANNER_ID_LIST = "ShownPopupBannerIdList";

		[UnityEngine.SerializeField]
		private List<PopupModelBanner> banners;

		public List<PopupModelBanner> BannerList {
			get{ return this.banners; }
			set{ this.banners = value; }
		}

		public int BannerId { get; private set; }

		public Texture BannerImage { get; private set; }

		public Texture IconImage { get; private set; }

		public string RedirectURL { get ; private set; }

		public static bool Loaded { get; set; }
		public static PopupModelBanners Instance{ get; private set; }

		#endregion public property

		#region public method
		public static void Load(PlaceCode placeCode = PlaceCode.Unknown)
		{
			// Both are reset before the request so that Loaded stays false until one of the
			// callbacks below sets it.
			Instance = null;
			Loaded = false;

			// Debug builds read from the development domain and other builds from production; the
			// same path is appended to either.
			string jsonFileUrlDomain = Debug.isDebugBuild ? JSON_FILE_URL_DOMAIN_DEVELOPMENT : JSON_FILE_URL_DOMAIN_PRODUCTION;
			string url = Path.Combine (jsonFileUrlDomain, JSON_FILE_URL_PATH);
			ObservableUnityWebRequest.GetText (url)
				.Subscribe (text => {
					Instance = JsonUtility.FromJson<PopupModelBanners> (text);
					// With PlaceCode.Unknown only the list is parsed, and Loaded is set to true
					// right away on that path.
					if(PlaceCode.Unknown != placeCode)
					{
						// GetBanner returns null when no banner matches, which is handled like a
						// failed load.
						var banner = Instance.GetBanner (placeCode.ToString ().ToLower ());
						if(banner == null)
						{
							Instance = null;
							Loaded = true;
							return;
						}
						// Id and redirect URL are copied onto Instance before the image download,
						// so they are already set while Loaded is still false.
						Instance.BannerId = banner.Id;
						Instance.RedirectURL = banner.RedirectURL;
						LoadBannerImage (banner);
					}
					else
					{
						Loaded = true;
					}
				}, (Exception exception) => {
					Instance = null;
					Loaded = true;
				});
		}

		private static void LoadBannerImage(PopupModelBanner banner)
		{
			ObservableUnityWebRequest.GetTexture (banner.ImageURL)
				.Subscribe (texture2D => {
					Instance.BannerImage = texture2D;
					// A null or empty icon URL skips the icon download and finishes the load with
					// only the banner image.
					if(string.IsNullOrEmpty(banner.IconURL)){
						Loaded = true;
					} else {
						LoadIconImage (banner);
					}
				}, (Exception exception) => {
					Instance = null;
					Loaded = true;
				});
		}	

		private static void LoadIconImage(PopupModelBanner banner)
		{
			ObservableUnityWebRequest.GetTexture (banner.IconURL)
				.Subscribe (texture2D => {
					Instance.IconImage = texture2D;
					Loaded = true;
				}, (Exception exception) => {
					Instance = null;
					Loaded = true;
				});
		}			

		public bool IsShownPopupBanner()
		{
			List<int> shownPopupBannerIdList = GetShownPopupBannerIdList ();
			// Looks in the stored list for the id of the banner Instance currently holds, so this
			// needs a loaded Instance.
			return shownPopupBannerIdList.Exists( x => x == Instance.BannerId);
		}

		public void SetShownPopupBanner()
		{
			List<int> shownPopupBannerIdList = GetShownPopupBannerIdList ();
			// The id is appended without a duplicate check, and Save writes the updated list out
			// at once.
			shownPopupBannerIdList.Add (Instance.BannerId);
			PlayerPrefs.SetString (PREFS_KEY_SHOWN_POPUP_BANNER_ID_LIST, IntList2String(shownPopupBannerIdList));
			PlayerPrefs.Save ();
		}

		public PopupModelBanner GetBanner(string placeCode)
		{
			// Matches the place code string exactly, which is why Load lower-cases the enum name
			// first; returns null when no banner matches.
			return BannerList.FirstOrDefault (x => x.PlaceCode == placeCode);
		}

		#endregion public method

		#region private method
		private List<int> GetShownPopupBannerIdList()
		{
			return String2IntList(PlayerPrefs.GetString (PREFS_KEY_SHOWN_POPUP_BANNER_ID_LIST));
		}

		private string IntList2String(List<int> list)
		{
			string returnString = string.Empty;
			foreach(int i in list)
			{
				returnString += i + ",";
			}

			if(0 < returnString.Length)
			{
				returnString.Remove (returnString.Length - 1);
			}

			return returnString;
		}

		private List<int> String2IntList(string value)
		{
			List<int> rtn = new List<int>();

			if (value == null || value.Length == 0)
			{
				return rtn;
			}

			// Empty pieces from the split are skipped; a piece that is not a number makes
			// int.Parse throw.
			foreach (string s in value.Split(','))
			{
				if (s.Length == 0)
				{
					continue;
				}

				rtn.Add(int.Parse(s));
			}

			return rtn;
		}
		#endregion private method
	}
}
