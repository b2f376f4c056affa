namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    public enum Title
    {
        /// <summary>
        /// Timeline names for the title screen.
        /// </summary>
        Show,
    }
}
