namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum CookNoriBento
    {
        /// <summary>
        /// Timeline names, Show first and Clear last.
        /// </summary>
        Show,
        Put,
        Ladleout,
        Clear,
    }
}
