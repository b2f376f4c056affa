namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// 各シーンのタイムライン名(TimelineTrack前提)
    /// </summary>
    public static class TimelineName
    {
        /// <summary>
        /// タイトル
        /// </summary>
        public enum Title
        {
            /// <summary>
            /// Names are looked up by their enum value, so each must match a timeline track in its
            /// scene.
            /// </summary>
            Show,
        }
        /// <summary>
        /// うどんチュートリアル
        /// </summary>
        public enum UdonTutorial
        {
            /// <summary>
            /// Show plays on start, and the end of Hide unloads the tutorial scene.
            /// </summary>
            Show,
            Hide,
        }
        /// <summary>
        /// 切り方ネギチュートリアル
        /// </summary>
        public enum CutNegiTutorial
        {
            Show,
            Hide,
        }
        /// <summary>
        /// 切り方ネギ
        /// </summary>
        public enum CutNegi
        {
            Start,
        }
    }
}
