/*
 * Names the screens passed to analytics tap events; only Dialog exists.
 */
namespace JalsaTia.Common.Dialog.Domain.Enumerates
{
    public enum SceneName
    {
        Dialog,
    }
}
