namespace JalsaTia.Obdara.Application.Enumerate.TimelineName
{
    public enum StackStirFryVegetableBento
    {
        /// <summary>
        /// Timeline names, Show first and Clear last.
        /// </summary>
        Show,
        Put1,
        Put2_ShowUI,
        Clear,
    }
}
