/*
 * Star3 is declared first, so its underlying value is 0 and Star1's is 2.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum StarType
    {
        Star3,
        Star2,
        Star1,
    }
}
