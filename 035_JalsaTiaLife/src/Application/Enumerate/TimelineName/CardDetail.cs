namespace JalsaTia.Life.Application.Enumerate.TimelineName
{
    /// <summary>
    /// Timeline names for the card detail screen, for showing and hiding it.
    /// </summary>
    public enum CardDetail
    {
        Show,
        Hide,
    }
}
