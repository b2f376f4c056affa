namespace CAFU.ScriptableModel.Utility
{
    /// <summary>
    /// モデルの主キーを表す
    /// </summary>
    public interface IPrimaryId
    {
        /// <summary>
        /// モデルの主キーを取得する
        /// </summary>
        int PrimaryId { get; }
    }
}
