using System.IO;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Application
{
    /// <summary>
    ///     定数
    /// </summary>
    public static class Constants
    {
        /// <summary>
        ///     エリアゲーム数
        /// </summary>
        public static readonly int AREA_GAME_COUNT = 2;

        /// <summary>
        ///     エリアスタンプ数
        /// </summary>
        public static readonly int AREA_STAMP_COUNT = 5;

        /// <summary>
        ///     消去キー
        /// </summary>
        public static readonly string KEY_TO_CLEAR_ALL = "Clear";

        /// <summary>
        ///     導入プレイ回数キー
        /// </summary>
        public static readonly string KEY_TO_PLAY_INTRODUCTION_COUNT = "IntroductionPlayCount";

        /// <summary>
        ///     スタンプ数キー
        /// </summary>
        public static readonly string KEY_TO_STAMP_COUNT = "StampCount";

        /// <summary>
        ///     最大難易度レベル
        /// </summary>
        public static readonly int MAX_DIFFICULTY_LEVEL = 1;

        /// <summary>
        ///     パス(リポジトリ)
        /// </summary>
        public static readonly string PATH_TO_REPOSITORY = Path.Combine(UnityEngine.Application.persistentDataPath, "Torralia.kv");

        /// <summary>
        ///     ステージ数
        /// </summary>
        public static readonly int STAGE_COUNT = 2;

        /// <summary>
        ///     ステージのスタンプ数
        /// </summary>
        public static readonly int STAGE_STAMP_COUNT = System.Enum.GetValues(typeof(GameLevel)).Length * AREA_GAME_COUNT *
                                                       AREA_STAMP_COUNT;

        /// <summary>
        ///     全おやつ数
        /// </summary>
        public static readonly int TOTAL_STAMP_COUNT = 60;
    }
}
