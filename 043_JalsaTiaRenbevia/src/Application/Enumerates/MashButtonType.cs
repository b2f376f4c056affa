/*
 * Two mash button identifiers, Button1 and Button2, valued 0 and 1.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum MashButtonType
    {
        Button1,
        Button2,
    }
}
