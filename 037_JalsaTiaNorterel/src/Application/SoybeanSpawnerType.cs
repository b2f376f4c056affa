/*
 * Two spawner kinds; Random is zero and so the default.
 */
namespace JalsaTia.Norterel.Application
{
    public enum SoybeanSpawnerType
    {
        Random,
        Basic,
    }
}
