/*
 * Names the game's scenes, including tutorial variants of Fry and Practice and a store variant of
 * Title.
 */
using EnumSelectionTool;

namespace JalsaTia.Dalrevel.Application.Enumerate
{
    /// <summary>
    /// Tags the enum with the "SceneName" category from EnumSelectionTool.
    /// </summary>
    [EnumSelectionEnable(Category = "SceneName")]
    public enum SceneName
    {
        Coat,
        Finish,
        Fry,
        Fry_Tutorial,
        Practice_Tutorial,
        Menu,
        Result,
        Skill,
        Title,
        Title_Store,
        SkillList,
    }
}
