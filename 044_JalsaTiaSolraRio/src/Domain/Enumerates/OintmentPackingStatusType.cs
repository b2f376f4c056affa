/*
 * Ointment packing progress: None, Prepared, three packing steps, then Finished.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum OintmentPackingStatusType
    {
        None,
        Prepared,
        Packing_1,
        Packing_2,
        Packing_3,
        Finished,
    }
}
