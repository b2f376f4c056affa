/*
 * Selects between a normal and a pickup pavilion list, as held by
 * IPavilionDataStore.PavilionListType.
 */
namespace JalsaTia.Top.Application.Enumerate
{
    public enum PavilionListType
    {
        Normal,
        Pickup,
    }
}
