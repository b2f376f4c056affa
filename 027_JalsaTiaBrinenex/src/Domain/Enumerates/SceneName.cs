/*
 * Names every scene, grouped by area: main menus, recording, game, reward seals and book. Members
 * take implicit values in declaration order, so inserting one mid-list renumbers all later ones.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// シーン名
    /// </summary>
    public enum SceneName
    {
        /*
         * Main
         */
        Title,
        Title_Parent,
        Menu,
        SelectPackage,
        SelectWord,

        /*
         * Record
         */
        Record_Permission,
        /// <summary>
        /// Tutorial sits in the recording group, while the game has its own GameTheme_Tutorial
        /// scene.
        /// </summary>
        Tutorial,
        Record,
        Record_Deleted,
        Record_Description,
        Record_Recording,
        Record_Playing,

        /*
         * Game
         */
        GameTheme,
        GameTheme_Tutorial,
        GameClassroom,
        GameReview,
        GameScore,

        /*
         * RewardSeal
         */
        RewardSeal,
        RewardSeal_Trophy,

        /*
         * Book
         */
        BookPackage,
        BookSeal,
        BookWord,
        BookTrophy,
    }
}
