/*
 * Holds the game's shared string constants: advertisement place codes, plus a file path under
 * Unity's Application.persistentDataPath for each of three saved settings (fly distance, watched
 * tutorial, selected difficulty), each path followed by the keys used inside that file.
 */
namespace JalsaTia.Torvivan.Domain.Constants
{
    public static class Constants
    {
        public const string ADVERTISEMENT_PLACE_CODE_TITLE = "torvivan_title";
        public const string ADVERTISEMENT_PLACE_CODE_JUMP_CIRCLE_FINISH = "torvivan_jump_circle_finish";
        public const string ADVERTISEMENT_PLACE_CODE_SILHOUETTE_FINISH = "torvivan_silhouette_finish";
        public const string ADVERTISEMENT_PLACE_CODE_KICK_SHOE_FINISH = "torvivan_kick_shoe_finish";

        /// <summary>
        /// Declared static readonly rather than const because the path is built at runtime from
        /// Application.persistentDataPath, which a const cannot hold.
        /// </summary>
        public static readonly string FLY_DISTANCE_SAVE_PATH = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "torvivan_fly_distance.kv");
        public static readonly string FLY_DISTANCE_SAVE_KEY_HUMAN = "human";
        public static readonly string FLY_DISTANCE_SAVE_KEY_COM = "computer";
        public static readonly string FLY_DISTANCE_SAVE_KEY_BEST_RECORD = "best_record";

        public static readonly string IS_WATCHED_TUTORIAL_SAVE_PATH = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "torvivan_is_watched_tutorial.kv");
        /// <summary>
        /// The same "kick_shoe" key string also appears under the difficulty path; the two entries
        /// stay separate because they live in different files.
        /// </summary>
        public static readonly string IS_WATCHED_TUTORIAL_SAVE_KEY_KICK_SHOE = "kick_shoe";

        public static readonly string SELECTED_DIFFICULTY_SAVE_PATH = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "torvivan_selected_difficulty.kv");
        public static readonly string SELECTED_DIFFICULTY_SAVE_KEY_KICK_SHOE = "kick_shoe";
    }
}
