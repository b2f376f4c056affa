/*
 * Holds the project's fixed strings: the ad placement codes for the title and finish screens, plus
 * the key-value store path and high-score keys, which are built once from Unity's
 * persistentDataPath when the class first initializes.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
	/// <summary>
	/// 定数値
	/// </summary>
	public static class Constants
	{
		/// <summary> タイトル広告用の配置コード </summary>
		public const string ADVERTISEMENT_PLACE_CODE_TITLE = "pribetia_title";
		/// <summary> リザルト広告用の配置コード </summary>
		public const string ADVERTISEMENT_PLACE_CODE_FINISH = "pribetia_finish";
		/// <summary> キーバリューストアのファイル保存先へのパス </summary>
		public static readonly string KEY_VALUE_SAVE_PATH = UnityEngine.Application.persistentDataPath + "/pribetia.kv";
		/// <summary>
		/// These keys are computed the same way as the save path, so their values depend on the
		/// device's persistent data directory.
		/// </summary>
		public static readonly string KEY_VALUE_UDON_HIGH_SCORE = UnityEngine.Application.persistentDataPath + "UdonHighScore";
		public static readonly string KEY_VALUE_NEGI_HIGH_SCORE = UnityEngine.Application.persistentDataPath + "NegiHighScore";
	}
}
