using System.IO;

namespace JalsaTia.Evreto.Domain
{
	/// <summary>
	/// Shared tuning values for the scenes. Times are in seconds; the avatar caps are static fields
	/// rather than constants, so they can be changed at runtime.
	/// </summary>
	public static class Constants
	{
		public const double		DURATION_SECONDS_ACTIVATE_BUTTON						= 1.0;  // 前の操作完了からボタンが活性化するまでの時間（単位：秒）
		public const double		DURATION_SECONDS_ACTIVATE_BUTTON_FOR_HANDLING			= 0.8;  // 前の操作完了からボタンが活性化するまでの時間（単位：秒）
		public const double		BAG_SPAN_TIME											= 1.5;	// バッグを生成するスパンタイム(単位：秒)
		public const float		BAG_SPEED  												= 15.0f;// バッグのベルトコンベアに乗っている時のスピード

		public const int		CORRECT_DESTINATION_PERCENTAGE							= 80;   // 正解となるための目的地の正答率（単位： %）
		public const int		GUIDE_COUNT												= 20;   // ルーティングに設定する、自動演出（ちょっと助けて）の回数

		public const double		AVATAR_INTERVAL											= 0.25; // アバターの生成を行うインターバル（単位：秒）

		/// <summary>
		/// This path is relative. HighestScoreDataStore places it under
		/// Application.persistentDataPath, so the file ends up at
		/// &lt;persistentDataPath&gt;/EVRETO/HighestScore.json.
		/// </summary>
		public static readonly string	PATH_HIGHEST_SCORE								= Path.Combine("EVRETO", "HighestScore.json");	// ハンドリングでのこれまでの最高スコアを保存するパス

		/// <summary>
		/// These caps are mutable statics, so any code that changes one affects every later reader.
		/// </summary>
		public static int				MAX_AVATAR_COUNT_FOR_HANDLING					= 50;	// ハンドリング時、生成できるアバターの上限数
		public static int				MAX_AVATAR_COUNT_FOR_RESULT						= 200;	// ハンドリングの結果画面、生成できるアバターの上限数
	}
}
