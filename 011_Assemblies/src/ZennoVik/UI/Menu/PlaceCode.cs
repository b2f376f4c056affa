/*
 * Place codes where Unknown, as zero, is the default for unset values.
 */
namespace ZennoVik.UI.Menu
{
    public enum PlaceCode
    {
        Unknown = 0,
        Menu = 1,
    }
}
