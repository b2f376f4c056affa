/*
 * Holds fixed, read-only settings used across the game: save-file paths, analytics event labels, a
 * stage time, advertisement text keys, key-value store keys and stamp-note sizes. Everything is
 * static, so callers read the values directly with no setup. The path fields are computed once,
 * from Unity's persistentDataPath, on the first access to the class.
 */
using System.IO;
using UnityEngine;

namespace JalsaTia.Soltadex.Application.Enumerates
{
    public static class Constants
    {
        /// <summary>
        /// Path.Combine inserts the platform's separator, so each save file sits directly in the
        /// persistent data folder; the two key-value files differ only by the _Tutorial suffix.
        /// </summary>
        public static readonly string KeyValueSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex.kv");
        public static readonly string KeyValueTutorialSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_Tutorial.kv");
        public static readonly string IntestineTimeSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_IntestineTime");
        public static readonly string PlayedGameSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_PlayedGame");
        public static readonly string CurrentStampCountSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_CurrentStampCount");
        public static readonly string GameModeSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_GameMode");
        public static readonly string SelectedCharacterSavePath = Path.Combine(UnityEngine.Application.persistentDataPath, "Soltadex_SelectedCharacter");

        public static class Analytics
        {
            public const string Back = "back";
            public const string BackAndroid = "back_android";
        }

        public static class BloodVessel
        {
            public const int StageTime = 60;
        }

        public static class Advertisement
        {
            public const string Title = "soltadex_title";
            public const string Message = "soltadex_finish";
            public const string LinkForParents = "https://links.example/parents";
        }

        public static class Keys
        {
            public const string BloodVesselPoint = "BloodVesselPoint";
            public const string IntestinePoint = "IntestinePoint";
            public const string StampAvatarList = "StampAvatarList";
            public const string TempStampAvatarList = "TempStampAvatarList";
            public const string TempParentAvatarList = "TempParentAvatarList";
        }

        public static class StampNote
        {
            /// <summary>
            /// These sizes are related: 30 / 5 = 6 groups of PerPage and 30 / 10 = 3 groups of
            /// PerSituation, so changing one alters those counts.
            /// </summary>
            public const int Total = 30;
            public const int PerPage = 5;
            public const int PerSituation = 10;
        }
    }
}
