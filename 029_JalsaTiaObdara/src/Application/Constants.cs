/*
 * Shared constants for button timing, advertisement place codes and an external link address.
 */
namespace JalsaTia.Obdara.Application
{
    public static class Constants
    {
        #region ボタン
        /// <summary>
        /// ButtonExternalLink passes this to ThrottleFirst, so a pointer down within one second of
        /// an accepted one is dropped.
        /// </summary>
        public const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;
        #endregion

        #region 広告
        public const string ADVERTISEMENT_PLACE_CODE_TITLE = "obdara_title";
        public const string ADVERTISEMENT_PLACE_CODE_FINISH = "obdara_finish";
        #endregion

        #region 外部リンク
        // 絵本世界
        public const string TITLE_PARENT_EXTERNAL_LINK_URL = "https://links.example/title-parent";
        #endregion
    }
}
