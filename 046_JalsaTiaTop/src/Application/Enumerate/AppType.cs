namespace JalsaTia.Top.Application.Enumerate
{
    /// <summary>
    /// アプリのタイプ
    /// </summary>
    public enum AppType
    {
        /// <summary>
        /// 個別起動
        /// </summary>
        Single,
        /// <summary>
        /// バンドルセット起動
        /// </summary>
        Bundle,
    }
}
