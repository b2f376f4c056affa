/*
 * Show and Hide mark an animation starting, Shown and Hidden its end.
 */
namespace JalsaTia.Common.Dialog.Domain.Enumerates
{
    public enum VisibilityState
    {
        Show,
        Shown,
        Hide,
        Hidden,
    }
}
