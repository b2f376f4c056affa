/*
 * Ointment mixing progress from None through four mix steps to Finished.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum OintmentMixingStatusType
    {
        None,
        Prepared,
        Mix_1,
        Mix_2,
        Mix_3,
        Mix_4,
        Finished
    }
}
