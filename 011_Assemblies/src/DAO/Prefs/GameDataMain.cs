/*
 * Reads and writes game-wide preference values through the keys and list helpers inherited from
 * Base. Every setter writes and then calls Flush at once. Every getter gives a default for a
 * missing key: false, -1 for the version numbers, and an empty string that String2IntList turns
 * into an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DAO.Prefs {
	/// <summary>
	/// ゲーム共通データの処理
	/// </summary>
	public class GameDataMain : Base {
		//========== ゲーム共通 ==========
		// 古いAssetBundleをクリア済みにする
		public static void PutClearedOldAssetBundles() {
			PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_CLEARED_OLD_ASSET_BUNDLES, true);
			PreviewLabs.PlayerPrefs.Flush();
		}
		// 古いAssetBundleをクリア済みかを取得する
		public static bool GetClearedOldAssetBundles() {
			return PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_CLEARED_OLD_ASSET_BUNDLES, false);
		}

		public static void PutLoadedAssetArchiveVersion(string pavilionName, SystemLanguage lang, int version) {
			// The key joins the pavilion name, the key text and the language name; for example,
			// "Pavilion06" with SystemLanguage.Japanese gives
			// Pavilion06LOADED_ASSET_ARCHIVE_VERSION_Japanese.
			PreviewLabs.PlayerPrefs.SetInt(pavilionName + PREFS_KEY_LOADED_ASSET_ARCHIVE_VERSION + lang.ToString(), version);
			PreviewLabs.PlayerPrefs.Flush();
		}

		public static int GetLoadedAssetArchiveVersion(string pavilionName, SystemLanguage lang) {
			// A return of -1 means nothing has been stored for this pavilion and language.
			return PreviewLabs.PlayerPrefs.GetInt(pavilionName + PREFS_KEY_LOADED_ASSET_ARCHIVE_VERSION + lang.ToString(), -1);
		}
		// パビリオン毎、言語毎に構成ファイルのバージョン情報を保存する
		public static void PutLoadedAssetBundleVersion(string pavilionName, SystemLanguage lang, int version) {
			PreviewLabs.PlayerPrefs.SetInt(pavilionName + PREFS_KEY_LOADED_ASSET_BUNDLE_VERSION + lang.ToString(), version);
			PreviewLabs.PlayerPrefs.Flush();
		}
		// パビリオン毎、言語毎に構成ファイルのバージョン情報を取得する
		public static int GetLoadedAssetBundleVersion(string pavilionName, SystemLanguage lang) {
			return PreviewLabs.PlayerPrefs.GetInt(pavilionName + PREFS_KEY_LOADED_ASSET_BUNDLE_VERSION + lang.ToString(), -1);
		}
		// 表示済みのプッシュ通知IDを追加する
		public static void AddShownNotificationId(int id) {
			List<int> list = GetShownNotificationIdList();
			// Duplicates are skipped, but the list is still rewritten and flushed; with "3,5"
			// stored, adding 5 keeps "3,5" and adding 7 gives "3,5,7".
			if (!list.Contains(id)) {
				list.Add(id);
			}
			PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_SHOWN_NOTIFICATION_IDS, List2String(list));
			PreviewLabs.PlayerPrefs.Flush();
		}
		// 表示済みのプッシュ通知IDのリストを取得する
		public static List<int> GetShownNotificationIdList() {
			return String2IntList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_SHOWN_NOTIFICATION_IDS, string.Empty));
		}
	}
}
