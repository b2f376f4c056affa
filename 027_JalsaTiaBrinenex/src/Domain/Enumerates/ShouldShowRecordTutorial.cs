namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 録音スタジオのチュートリアルを表示するか
    /// </summary>
    public enum ShouldShowRecordTutorial
    {
        /// <summary>
        /// Decides whether the record tutorial is shown.
        /// </summary>
        Yes,
        No
    }
}
