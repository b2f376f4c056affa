using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalsaTia.Common.Banner.Model;

namespace JalsaTia.Common.Banner
{
    /// <summary>
    /// バナー表示の管理のクラス。
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Scene名。
        /// </summary>
        /// <returns>なし</returns>
        private const string SCENE_NAME = "Common_Banner";
        /// <summary>
        /// PlayerPrefsのKey。
        /// </summary>
        /// <returns>なし</returns>
        private const string PREFS_KEY_INTERVAL_TIMES_FOR_SHOW_BANNER = "IntervalTimesForShowBanner";

        /// <summary>
        /// Singleton.
        /// </summary>
        private static Manager instance;
        /// <summary>
        /// 場所の名前。
        /// </summary>
        /// <returns>なし</returns>
        public string PlaceCode { get; set; }
        /// <summary>
        /// Singletonインスタンス。
        /// </summary>
        /// <returns>なし</returns>
        public static Manager Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created lazily on first access. The constructor also sets the instance, so
                    // calling new Manager() directly replaces the shared one.
                    instance = new Manager();
                }
                return instance;
            }
            private set
            {
                instance = value;
            }
        }
        /// <summary>
        /// to show the banner BEFORE is started.
        /// </summary>
        /// <returns>none</returns>
        public Action OnBeforeShow { get; set; }
        /// <summary>
        /// to show the banner AFTER is completed.
        /// </summary>
        /// <returns>none</returns>
        public Action OnAfterShow { get; set; }
        /// <summary>
        /// to hide the banner BEFORE is started.
        /// </summary>
        /// <returns>none</returns>
        public Action OnBeforeHide { get; set; }
        /// <summary>
        /// to hide the banner AFTER is completed.
        /// </summary>
        /// <returns>none</returns>
        public Action OnAfterHide { get; set; }
        /// <summary>
        /// on click the banner.
        /// </summary>
        /// <returns>none</returns>
        public Action OnClickBanner { get; set; }
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <returns>バナー管理インスタンス</returns>
        /// <remarks>
        /// Singletonのインスタンスを作る。
        /// </remarks>
        public Manager()
        {
            // Every new Manager replaces the instance, including one built outside Instance.
            Instance = this;
        }

        /// <summary>
        /// バナーを表示する。
        /// </summary>
        /// <returns>なし</returns>
        public void Show(PlaceCode placeCode)
        {
            // When no banner is due, OnAfterHide still runs, so callers can chain their next step
            // on OnAfterHide whether or not a banner appeared.
            if (IsShow(placeCode) == false)
            {
                if (OnAfterHide != null)
                {
                    OnAfterHide();
                }
                return;
            }
            // Loaded additively on top of the current scene; Hide unloads it by the same name.
            SceneManager.LoadSceneAsync(SCENE_NAME, LoadSceneMode.Additive);
        }
        /// <summary>
        /// バナーを非表示にする。
        /// </summary>
        /// <returns>なし</returns>
        public void Hide()
        {
            SceneManager.UnloadSceneAsync(SCENE_NAME);
        }
        /// <summary>
        /// バナー表示するを判断するメソッド。
        /// </summary>
        /// <returns>true: 表示する / false: 表示しない</returns>
        private bool IsShow(PlaceCode placeCode)
        {
            // Null when the feed has not loaded, or when loading the feed or the image failed.
            if (Banners.Instance == null)
            {
                return false;
            }
            // Place codes are matched as the lowercase enum name, so entries in the feed must use
            // lowercase place codes.
            var banner = Banners.Instance.GetBanner(placeCode.ToString().ToLower());
            if (banner == null)
            {
                return false;
            }
            // The count is stored in PlayerPrefs under one key shared by every place, so it
            // survives restarts and counts calls from all places together. It only rises once a
            // banner exists for this place.
            var count = IncrementIntervalTimes();
            // With Interval 3, calls 1 and 2 return false and call 3 shows the banner and resets
            // the count. An Interval of 0 or 1 shows it every time.
            if (count < banner.Interval)
            {
                return false;
            }
            ResetIntervalTimes();
            return true;
        }
        /// <summary>
        /// 回数をインクリメントする。
        /// </summary>
        /// <returns>なし</returns>
        private int IncrementIntervalTimes()
        {
            var count = PlayerPrefs.GetInt(PREFS_KEY_INTERVAL_TIMES_FOR_SHOW_BANNER, 0);
            count++;
            PlayerPrefs.SetInt(PREFS_KEY_INTERVAL_TIMES_FOR_SHOW_BANNER, count);
            return count;
        }
        /// <summary>
        /// 回数をリセットする。
        /// </summary>
        /// <returns>なし</returns>
        private void ResetIntervalTimes()
        {
            PlayerPrefs.SetInt(PREFS_KEY_INTERVAL_TIMES_FOR_SHOW_BANNER, 0);
        }
    }
}
