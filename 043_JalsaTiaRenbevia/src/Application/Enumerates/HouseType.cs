/*
 * Nine house kinds, HouseA to HouseI, with underlying values 0 through 8.
 */
namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum HouseType
    {
        HouseA,
        HouseB,
        HouseC,
        HouseD,
        HouseE,
        HouseF,
        HouseG,
        HouseH,
        HouseI,
    }
}
