namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// result_magazineシーンで使うTimelineName
    /// </summary>
    public enum ResultMagazine
    {
        /// <summary>
        /// タイトルの文言を隠す
        /// </summary>
        ShowMagazine
    }
} }
