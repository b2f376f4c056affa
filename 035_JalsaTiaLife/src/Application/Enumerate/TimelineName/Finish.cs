namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the finish screen.
    /// </summary>
    public enum Finish
    {
        Show,
    }
}
