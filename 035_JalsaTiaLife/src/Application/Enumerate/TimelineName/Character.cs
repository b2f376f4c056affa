namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the character selection screen.
    /// </summary>
    public enum Character
    {
        Show,
    }
}
