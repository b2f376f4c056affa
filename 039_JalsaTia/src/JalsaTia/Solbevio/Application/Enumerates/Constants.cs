/*
 * Game-wide settings in nested static classes: the key-value file path, player-color starting
 * money and blank ids, grading scores, CPU button-press and banner delays, advertisement place
 * codes, an external page address, a replacement token and an item id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public static class Constants
    {
        /// <summary>
        /// Built once, when the class is first used, from Unity's persistent data folder plus a
        /// fixed file name.
        /// </summary>
        public static readonly string KeyValuePath = UnityEngine.Application.persistentDataPath + "/solbevio.kv";

        public static class PlayerColorSelect
        {
            public const int InitialMoney = 500;

            public static readonly IList<int> BlankIds = new[] { 1, 2, 3 };
        }

        public static class Grading
        {
            public const int OfferedItemScore = 5;

            public static readonly int[] RankScores = { 10, 5, 1, };
        }

        public static class Dice
        {
            /// <summary>
            /// The Dice, Shop and Faker delays are plain static fields, so code can change them at
            /// runtime, unlike the const Dialog delay.
            /// </summary>
            public static float CPUButtonPressDelaySeconds = 0.5f;
        }

        public static class Shop
        {
            public static float CPUButtonPressDelaySeconds = 0.5f;
        }

        public static class Faker
        {
            public static float CPUButtonPressDelaySeconds = 0.5f;
        }

        public static class BadLostMoney
        {
            public const float BannerDelaySeconds = 0.5f;
        }

        public static class Dialog
        {
            public const float CPUButtonPressDelaySeconds = 0.5f;
        }

        public const string AdvertisementPlaceCodeTitle = "solbevio_title";
        public const string AdvertisementPlaceCodeFinish = "solbevio_finish";

        public const string TitleParentExternalLinkURL = "https://www.sponsor.example/csr/social/community/kyouiku/";

        public const string ReplacableCharacters = "$$$";

        public const int CharmItemIdItemId = 26;
    }
}
