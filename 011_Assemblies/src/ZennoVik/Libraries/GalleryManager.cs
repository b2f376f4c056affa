using System.IO;
using UnityEngine;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// ギャラリー管理
	/// </summary>
	public class GalleryManager
	{
		public GalleryManager() {}
		
		public static void Save(string fileName, Texture2D texture, bool isPNG = true) {
			string path = Path.Combine(Application.persistentDataPath, fileName);
			if(isPNG) {
				File.WriteAllBytes (path, texture.EncodeToPNG ());
			} else {
				File.WriteAllBytes (path, texture.EncodeToJPG ());
			}
			#if UNITY_ANDROID && !UNITY_EDITOR
			Save(fileName, path);
			#endif
		}

		/// <summary>
		/// ギャラリーへの保存機能
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="path">画像のファイルパス</param>
		public static void Save (string fileName, string path) {
			AndroidJavaClass ajc = new AndroidJavaClass("tv.zennovik.lib.unity.gallery.Manager");
			ajc.CallStatic ("Save", fileName, path);
		}
	}
}
