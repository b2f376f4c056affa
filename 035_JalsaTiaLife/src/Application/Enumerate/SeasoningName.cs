/*
 * Names each seasoning item, numbered from 0 in declared order.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum SeasoningName
    {
        SoySauce,
        Miso,
        Salt,
        Pepper,
        Ketchup,
        Mayonnaise,
        Sauce,
        Dressing
    }
}
