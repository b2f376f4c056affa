/*
 * Fifteen scene names in alphabetical order; inserting an entry shifts the numeric value of every
 * later entry.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum SceneName
    {
        Clear,
        Finish,
        Game,
        Game_Tutorial,
        Introduction,
        Menu,
        Result,
        Result_RewardStamp,
        SelectStage,
        Stamp,
        Stamp_List,
        Title,
        Title_Parent,
        UnlockMenu,
        UnlockStage,
    }
}
