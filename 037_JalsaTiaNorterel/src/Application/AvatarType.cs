/*
 * Lists six avatar kinds; Boy is zero and so the default.
 */
namespace JalsaTia.Norterel.Application
{
    public enum AvatarType
    {
        Boy,
        Father,
        GFather,
        Girl,
        GMother,
        Mother		
    }
}
