/*
 * Lists four side menu items, valued 0 to 3 by declaration order.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// サイドメニュー
    /// </summary>
    public enum SideMenu
    {
        Kakiage,
        KashiwaTen,
        Shrimp,
        RiceBall
    }
}
