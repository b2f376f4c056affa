/*
 * Shared base for the preference accessors. It names the stored keys and turns lists into
 * comma-joined strings and back, so list values fit into single string entries of the PreviewLabs
 * PlayerPrefs store. Subclasses such as GameDataMain build on the protected keys and converters.
 * Clear and Remove act on the store directly.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Models.Pavilion06.Enumerates;

namespace DAO.Prefs {
	/// <summary>
	/// CommonのBase
	/// </summary>
	public class Base
	{
		//========== ゲーム共通 ==========
		protected const string
			PREFS_KEY_CLEARED_OLD_ASSET_BUNDLES = "CLEARED_OLD_ASSET_BUNDLES",
			PREFS_KEY_LOADED_ASSET_ARCHIVE_VERSION = "LOADED_ASSET_ARCHIVE_VERSION_",
			PREFS_KEY_LOADED_ASSET_BUNDLE_VERSION = "LOADED_ASSET_BUNDLE_VERSION_",
			PREFS_KEY_STAMINA = "STAMINA",
			PREFS_KEY_LAST_PLAY_DATE_PAVILION05 = "LAST_PLAY_DATE_PAVILION05",
			PREFS_KEY_CLEARED_MISSION_INDEX = "CLEARED_MISSION_INDEX",
			PREFS_KEY_MISSION_LIST = "MISSION_LIST",
			PREFS_KEY_MISSION_STARTED = "MISSION_STARTED",
			PREFS_KEY_OPERATION_LAST_CUSTOMER = "OPERATION_LAST_CUSTOMER",
			PREFS_KEY_OPERATION_JUICE_LIST = "OPERATION_JUICE_LIST",
			PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD_DETAIL = "IS_FIRST_DISP_VOICE_RECORD_DETAIL",
			PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD = "IS_FIRST_DISP_VOICE_RECORD",
			PREFS_KEY_IS_FIRST_DISP_MAP = "IS_FIRST_DISP_MAP",
			PREFS_KEY_RECYCLE_MAX_POINT = "RECYCLE_MAX_POINT",
			PREFS_KEY_STAMP_NUM = "STAMP_NUM",
			PREFS_KEY_MAX_SMILE_NUM = "MAX_SMILE_NUM",
			PREFS_KEY_LAST_ORDER_GROUP = "LAST_ORDER_GROUP",
			PREFS_KEY_LAST_PLAY_DATE_PAVILION06 = "LAST_PLAY_DATE_PAVILION06",
			PREFS_KEY_IS_DONE_PREPARE_PROCESS = "IS_DONE_PREPARE_PROCESS",		// 初回起動時：false, 起動後の読み込み処理終了時：true
			PREFS_KEY_MAKE_BURGER_BEST_TIMES = "MAKE_BURGER_BEST_TIMES",
			PREFS_KEY_MAKE_BURGER_TUTORIAL_IS_FIRST_SHOWN = "MAKE_BURGER_TUTORIAL_IS_FIRST_SHOWN",
			PREFS_KEY_STAFF_LAST_SELECTED = "STAFF_LAST_SELECTED";

		/// <summary>
		/// Unlike the keys above, this is a static field rather than a const; GameDataMain stores
		/// the shown notification ids under it as one comma-joined string.
		/// </summary>
		protected static string PREFS_KEY_SHOWN_NOTIFICATION_IDS = "SHOWN_NOTIFICATION_IDS";

		/// <summary>
		/// List<string>をカンマ区切りの文字列に変換します
		/// </summary>
		/// <returns>カンマ区切りの文字列</returns>
		/// <param name="list">リスト</param>
		protected static string List2String(List<string> list){
			// A null list throws at the foreach; every element is appended with a trailing comma.
			string ret = string.Empty;
			foreach (var v in list) ret += v + ",";
			// Cutting the last comma turns "a,b," into "a,b", and an empty list stays an empty
			// string.
			if(ret.Length > 0) ret = ret.Remove(ret.Length-1);
			return ret;
		}
		/// <summary>
		/// カンマ区切りの文字列をList<string>に変換します
		/// </summary>
		/// <returns>リスト</returns>
		/// <param name="value">カンマ区切りの文字列</param>
		protected static List<string> String2StringList(string value){
			List<string> ret = new List<string>();
			// Null and empty input both give an empty list, which matches what List2String writes
			// for an empty list.
			if (value == null || value.Length == 0) return ret;

			foreach (var v in value.Split(',')) {
				// Empty pieces are dropped, so ["a","","b"] is written as "a,,b" and read back as
				// ["a","b"]; an element that itself contains a comma comes back as two elements.
				if (v.Length == 0) continue;
				ret.Add(v);
			}
			return ret;
		}
		/// <summary>
		/// List<int>をカンマ区切りの文字列に変換します
		/// </summary>
		/// <returns>カンマ区切りの文字列</returns>
		/// <param name="list">リスト</param>
		protected static string List2String(List<int> list){
			string ret = string.Empty;
			foreach (var v in list) ret += v + ",";
			if(ret.Length > 0) ret = ret.Remove(ret.Length-1);
			return ret;
		}
		/// <summary>
		/// カンマ区切りの文字列をList<int>に変換します
		/// </summary>
		/// <returns>リスト</returns>
		/// <param name="value">カンマ区切りの文字列</param>
		protected static List<int> String2IntList(string value){
			List<int> ret = new List<int>();
			if (value == null || value.Length == 0) return ret;
			foreach (var v in value.Split(',')) {
				if (v.Length == 0) continue;
				// int.Parse throws FormatException on a piece that is not a whole number, such as
				// the x in "1,x", and OverflowException on one outside the Int32 range.
				ret.Add (int.Parse (v));
			}
			return ret;
		}
		/// <summary>
		/// List<double>をカンマ区切りの文字列に変換します
		/// </summary>
		/// <returns>カンマ区切りの文字列</returns>
		/// <param name="list">リスト</param>
		protected static string List2String(List<double> list){
			// Doubles are written with the invariant culture, so the decimal separator is always a
			// period and values read back whole.
			string ret = string.Empty;
			foreach (var v in list) ret += v.ToString (CultureInfo.InvariantCulture) + ",";
			if(ret.Length > 0) ret = ret.Remove(ret.Length-1);
			return ret;
		}
		/// <summary>
		/// カンマ区切りの文字列をList<double>に変換します
		/// </summary>
		/// <returns>リスト</returns>
		/// <param name="value">カンマ区切りの文字列</param>
		protected static List<double> String2DoubleList(string value){
			List<double> ret = new List<double>();
			if (value == null || value.Length == 0) return ret;

			foreach (var v in value.Split(',')) {
				if (v.Length == 0) continue;
				// Parsing uses the same invariant culture as the writer, so "1.5,2" reads back as
				// 1.5 and 2 whatever the device locale is.
				ret.Add (double.Parse (v, CultureInfo.InvariantCulture));
			}
			return ret;
		}
		/// <summary>
		/// List<bool>をカンマ区切りの文字列に変換します
		/// </summary>
		/// <returns>カンマ区切りの文字列</returns>
		/// <param name="list">リスト</param>
		protected static string List2String(List<bool> list){
			string ret = string.Empty;
			// bool.ToString writes True or False, which bool.Parse accepts, so [true,false] is
			// stored as "True,False".
			foreach (var v in list) ret += v + ",";
			if(ret.Length > 0) ret = ret.Remove(ret.Length-1);
			return ret;
		}
		/// <summary>
		/// カンマ区切りの文字列をList<bool>に変換します
		/// </summary>
		/// <returns>リスト</returns>
		/// <param name="value">カンマ区切りの文字列</param>
		protected static List<bool> String2BoolList(string value){
			List<bool> ret = new List<bool>();
			if (value == null || value.Length == 0) return ret;

			foreach (var v in value.Split(',')) {
				if (v.Length == 0) continue;
				// bool.Parse ignores case and surrounding white space but throws FormatException
				// on anything else, such as "1".
				ret.Add (bool.Parse (v));
			}
			return ret;
		}
		/// <summary>
		/// 全てのキーを削除します。
		/// </summary>
		public static void Clear(){
			// DeleteAll removes every key in the store, including keys written by any subclass,
			// and no Flush call follows here.
			PreviewLabs.PlayerPrefs.DeleteAll ();
		}
		/// <summary>
		/// 特定のキーを削除します。
		/// </summary>
		public static void Remove(string key){
			// Takes a full key, so a composed key such as a per-pavilion version key must be built
			// exactly as GameDataMain builds it.
			PreviewLabs.PlayerPrefs.DeleteKey(key);
		}
	}
}
