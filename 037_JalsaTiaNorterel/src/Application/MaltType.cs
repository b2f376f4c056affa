/*
 * Two malt kinds; Normal is zero and so the default.
 */
namespace JalsaTia.Norterel.Application
{
    public enum MaltType
    {
        Normal,
        Many
    }
}
