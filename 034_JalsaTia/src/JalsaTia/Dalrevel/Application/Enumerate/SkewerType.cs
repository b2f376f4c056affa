/*
 * Lists the skewer ingredients; None is the zero value, so a default SkewerType is None.
 */
namespace JalsaTia.Dalrevel.Application.Enumerate
{
    public enum SkewerType
    {
        None,
        Fish,
        Sausage,
        Pork,
        Shrimp,
        QuailsEgg,
        LotusRoot,
        Cookie,
        Banana,
    }
}
