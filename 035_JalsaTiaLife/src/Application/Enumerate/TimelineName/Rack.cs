namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the rack screen, played on entry and when it is cleared.
    /// </summary>
    public enum Rack
    {
        Show,
        Clear,
    }
}
