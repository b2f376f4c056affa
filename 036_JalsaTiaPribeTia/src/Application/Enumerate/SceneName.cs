/*
 * Names nine scenes: Title, Menu and Finish, plus Udon and CutNegi, each with Tutorial and Result
 * variants.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// シーン名
    /// </summary>
    public enum SceneName
    {
        Title,
        Menu,
        Udon,
        Udon_Tutorial,
        Udon_Result,
        CutNegi,
        CutNegi_Tutorial,
        CutNegi_Result,
        Finish
    }
}
