/*
 * Shared storage and layout settings: play count and rewards are kept in the same key-value file
 * under the persistent data path, separated only by their keys.
 */
using System.IO;


namespace JalsaTia.Life.Domain
{
    public static class Constants
    {
        public static readonly string PATH_TO_PLAY_COUNT = Path.Combine( UnityEngine.Application.persistentDataPath, "Life.kv");
        public static readonly string KEY_TO_PLAY_COUNT  = "PlayCount";

        public static readonly string PATH_TO_REWARDS = Path.Combine( UnityEngine.Application.persistentDataPath, "Life.kv");
        public static readonly string KEY_TO_REWARDS  = "Rewards";

        public static readonly int MAX_PLAY_COUNT = 75;

        /// <summary>
        /// With these values one page holds 4 boxes of 5 numbers each, so 20 numbers fit on a page.
        /// </summary>
        public static readonly int BOX_COUNT_FOR_ONE_PAGE = 4;
        public static readonly int NUMBER_COUNT_FOR_ONE_BOX = 5;

        public static readonly int REWARDS_COUNT = 15;
    }
}
