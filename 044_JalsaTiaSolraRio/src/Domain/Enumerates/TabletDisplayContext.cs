/*
 * Where a tablet is shown: on a plate, as a sample, or on a tray.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public enum TabletDisplayContext
    {
        Plate,
        Sample,
        Tray,
    }
}
