/*
 * Names each meat item, from raw cuts to processed foods like Nugget.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum MeatName
    {
        Pork,
        Beef,
        Chicken,
        Sausage,
        Ham,
        Bacon,
        Meatball,
        Nugget
    }
}
