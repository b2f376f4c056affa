/*
 * Wrap widths 0 to 2; IFilmModel returns one film prefab per value.
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public enum WrapType
    {
        Wide = 0,
        Middle = 1,
        Narrow = 2,
    }
}
