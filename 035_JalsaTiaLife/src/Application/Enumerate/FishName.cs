/*
 * Names each fish and seafood item; members number from 0 in declared order, so inserting or
 * reordering changes later members' values.
 */
namespace JalsaTia.Life.Application.Enumerate
{
    public enum FishName
    {
        Salmon,
        Tuna,
        Octopus,
        Squid,
        Shrimp,
        Tarako,
        Seaweed,
        RedSnapper,
        Eel,
        Aji,
        Pike,
        Bonito,
        Buri,
        Crab
    }
}
