/*
 * Downloads a JSON banner list, deserializes it into the static Instance, and can preselect a
 * banner for a place code and download its image. Both requests are asynchronous, so Load returns
 * at once and Instance, Banner and BannerImage fill in later. Either failure sets Instance to
 * null, which Manager.IsShow treats as "do not show". GetBanner picks a random banner matching the
 * place code until Banner is set, and after that it returns that banner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Banner.Model
{

    /// <summary>
    /// バナーコレクションのクラス。
    /// </summary>
    [Serializable]
    public class Banners
    {
        /// <summary>
        /// JSONファイルのURLのドメイン。Debug Build用。
        /// </summary>
        private const string JSON_FILE_URL_DOMAIN_DEVELOPMENT = "https://dlc-dev.content.example/";
        /// <summary>
        /// JSONファイルのURLのドメイン。Release Build用。
        /// </summary>
        private const string JSON_FILE_URL_DOMAIN_PRODUCTION = "https://dlc.content.example/";
        /// <summary>
        /// JSONファイルのURLのパス。
        /// </summary>
        private const string JSON_FILE_URL_PATH = "Data/ad/banner.json";

        /// <summary>
        /// リストのJSON用の変数。
        /// </summary>
        [SerializeField]
        private List<Banner> banners;

        /// <summary>
        /// リストプロパティ。
        /// </summary>
        /// <returns>バナーのリスト</returns>
        public List<Banner> BannerList { get => banners; set => banners = value; }
        /// <summary>
        /// バナープロパティ。
        /// </summary>
        /// <returns>バナー</returns>
        public Banner Banner { get; private set; }
        /// <summary>
        /// バナー画像プロパティ。
        /// </summary>
        /// <returns>バナー画像</returns>
        public Texture2D BannerImage { get; private set; }
        /// <summary>
        /// Singletonインスタンス。
        /// </summary>
        /// <returns>なし</returns>
        public static Banners Instance { get; private set; }

        /// <summary>
        /// JSONファイルをロードする静的なメソッド。
        /// </summary>
        /// <returns>なし</returns>
        public static void Load(PlaceCode placeCode = PlaceCode.Unknown)
        {
            // Debug builds use the development domain and release builds use the production one.
            var uri = Path.Combine(Debug.isDebugBuild ? JSON_FILE_URL_DOMAIN_DEVELOPMENT : JSON_FILE_URL_DOMAIN_PRODUCTION, JSON_FILE_URL_PATH);
            ObservableUnityWebRequest.GetText(uri).Subscribe(text =>
            {
                // JsonUtility fills the serialized banners list. The object is replaced on each
                // successful load, which drops any earlier selected Banner and BannerImage.
                Instance = JsonUtility.FromJson<Banners>(text);
                // Unknown skips preselection, so each later GetBanner call picks afresh.
                if (placeCode != PlaceCode.Unknown)
                {
                    // The enum name is lowercased to match place_code, e.g. a member Foo looks up
                    // "foo". GetBanner returns null when nothing matches, and then no image is
                    // fetched.
                    Instance.Banner = Instance.GetBanner(placeCode.ToString().ToLower());
                    if (Instance.Banner != null)
                    {
                        LoadBannerImage();
                    }
                }
            }, exception =>
            {
                // A failed list download leaves no Instance, not an empty one.
                Instance = null;
            });
        }
        /// <summary>
        /// バナー画像本体をダウンロードする静的なメソッド。
        /// </summary>
        /// <returns>なし</returns>
        private static void LoadBannerImage()
        {
            ObservableUnityWebRequest.GetTexture(Instance.Banner.ImageURL).Subscribe(texture2D =>
            {
                Instance.BannerImage = texture2D;
            }, exception =>
            {
                // A failed image download also discards the already parsed list.
                Instance = null;
            });
        }
        /// <summary>
        /// 場所名でバナーを取得する。
        /// </summary>
        /// <param name="placeCode">場所の名前</param>
        /// <returns>バナー</returns>
        public Banner GetBanner(string placeCode)
        {
            if (Instance.Banner == null)
            {
                // Ordering by fresh GUIDs shuffles the list, so when several banners share a place
                // code, a random one is returned. FirstOrDefault gives null when none match.
                return BannerList.OrderBy(i => Guid.NewGuid()).FirstOrDefault(x => x.PlaceCode == placeCode);
            }
            // Once Banner is set, every call returns it, whatever place code is passed.
            return Instance.Banner;
        }
    }
}
