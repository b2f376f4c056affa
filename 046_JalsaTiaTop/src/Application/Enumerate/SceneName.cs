/*
 * Lists the scene identifiers; names grow by underscore, so Main_Menu_Information extends
 * Main_Menu, which extends Main.
 */
namespace JalsaTia.Top.Application.Enumerate
{
    public enum SceneName
    {
        Main,
        Main_Menu,
        Main_Menu_Information,
        Main_Menu_Inquity,
        Main_Menu_Parent,
        Main_Tenant,
        Splash,
        Splash_Router

    }
}
