namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// Music Name
    /// </summary>
    public enum MusicName
    {
        /// <summary>
        /// Two music tracks, one for the title and one for make-up.
        /// </summary>
        Title,
        Make
    }
}
