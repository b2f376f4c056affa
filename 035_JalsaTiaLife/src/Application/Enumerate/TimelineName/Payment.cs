namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the register screen.
    /// </summary>
    public enum Payment
    {
        Show,
    }
}
