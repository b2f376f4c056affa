namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum CookChickenTatsutaBento
    {
        /// <summary>
        /// Timeline names, Show first and Clear last.
        /// </summary>
        Show,
        Ladleout,
        Clear,
    }
}
