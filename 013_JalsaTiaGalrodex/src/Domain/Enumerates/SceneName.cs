/*
 * Scene names with implicit values, so reordering members changes their integers.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum SceneName
    {
        Title,
        Title_Parent,
        Menu,
        Wrap,
        Wrap_Tutorial,
        Wrap_Result,
        Ziploc,
        Ziploc_Tutorial,
        Ziploc_Result,
        Finish,
    }
}
