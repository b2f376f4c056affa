namespace JalsaTia.Life.Application.Enumerate
{
    /// <summary>
    /// Screens of the game, listed alphabetically; the values likely need to match scene names, so
    /// renaming one may need the matching scene renamed too.
    /// </summary>
    public enum SceneName
    {
        /// <summary>
        /// カードの一覧。
        /// </summary>
        Card,
        /// <summary>
        /// カードの詳細。
        /// </summary>
        Card_Detail,
        /// <summary>
        /// キャラクター選択。
        /// </summary>
        Character,
        /// <summary>
        /// 「おみせやさんおしまい」。
        /// </summary>
        Finish,
        /// <summary>
        /// レジ。
        /// </summary>
        Payment,
        /// <summary>
        /// 食材ラック。
        /// </summary>
        Rack,
        /// <summary>
        /// スタンプのごほうび。
        /// </summary>
        RewardStamp,
        /// <summary>
        /// スタンプのごほうびカード
        /// </summary>
        RewardStamp_Card,
        /// <summary>
        /// スタンプ
        /// </summary>
        Stamp,
        /// <summary>
        /// お店。
        /// </summary>
        Store,
        /// <summary>
        /// お題。
        /// </summary>
        Subject,
        /// <summary>
        /// タイトル。
        /// </summary>
        Title,
    }
}
