namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the subject screen.
    /// </summary>
    public enum Subject
    {
        Show,
    }
}
