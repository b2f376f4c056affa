/*
 * Keeps two tutorial-watched flags in Unity PlayerPrefs through a lazily created singleton.
 * Setters write WATCHED, and getters read with UNWATCHED as the default.
 */
using UnityEngine;
using CAFU.Core.Data.DataStore;

namespace JalsaTia.PribeTia.Data.DataStore.Preference
{
	/// <summary>チュートリアルデータストア</summary>
	public class TutorialDataStore : ITutorialDataStore
	{
		// シングルトンインスタンス
		private static TutorialDataStore instance;
		// セーブデータ用のキー
		private const string PREFS_KEY_PREFIX = "PribeTia_";
		private const string PREFS_KEY_WATCHED_UDON_TUTORIAL = PREFS_KEY_PREFIX + "GetWatchedUdonTutorial";
		private const string PREFS_KEY_WATCHED_NEGI_TUTORIAL = PREFS_KEY_PREFIX + "GetWatchedNegiTutorial";
		//フラグ
		private const int WATCHED = 0;
		/// <summary>
		/// The encoding is inverted: 0 means watched. A key that was never written reads as 1, so
		/// its getter returns false.
		/// </summary>
		private const int UNWATCHED = 1;

		// インスタンス
		public static TutorialDataStore Instance
		{
			get
			{
				if (instance == null)
				{
					// Created on first access; later reads return this same instance.
					instance = new TutorialDataStore();
				}
				return instance;
			}
		}

		// ユドンチュートリアルを見たことの登録
		public void SetWatchedUdonTutorial()
		{
			PlayerPrefs.SetInt(PREFS_KEY_WATCHED_UDON_TUTORIAL, WATCHED);
		}

		// ユドンチュートリアルをどちらを見たか
		public bool GetWatchedUdonTutorial()
		{
			// Only an exact stored 0 counts as watched; any other stored integer reads as
			// unwatched.
			return PlayerPrefs.GetInt(PREFS_KEY_WATCHED_UDON_TUTORIAL, UNWATCHED) == WATCHED;
		}

		// ネギチュートリアルを見たことの登録
		public void SetWatchedNegiTutorial()
		{
			PlayerPrefs.SetInt(PREFS_KEY_WATCHED_NEGI_TUTORIAL, WATCHED);
		}

		// ネギチュートリアルをどちらを見たか
		public bool GetWatchedNegiTutorial()
		{
			return PlayerPrefs.GetInt(PREFS_KEY_WATCHED_NEGI_TUTORIAL, UNWATCHED) == WATCHED;
		}
	}
}
