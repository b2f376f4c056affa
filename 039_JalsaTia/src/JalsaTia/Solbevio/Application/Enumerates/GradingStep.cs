/*
 * Lists GradingStep values, numbered 0 to 4 in declaration order.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum GradingStep
    {
        OfferedItem = 0,
        Item = 1,
        Score = 2,
        Rank = 3,
        EachRank = 4,
    }
}
