/*
 * Scene names, tagged with EnumSelectionEnable under the SceneName category; Title is zero and
 * Finish the tenth member.
 */
using EnumSelectionTool;

namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// シーン名
    /// </summary>
    [EnumSelectionEnable(Category = "SceneName")]
    public enum SceneName
    {
        Title,
        Title_Parent,
        Friend,
        BaseMake,
        Make,
        Sticker,
        Result,
        Result_Magazine,
        Unlock,
        Finish
    }
}
