namespace JalsaTia.Top.Application.Enumerate
{
    /// <summary>
    /// Values are fixed at 0 to 3. None is the default value, and per its comment Snap builds on
    /// Digital.
    /// </summary>
    public enum PavilionScrollMode
    {
        /// <summary>
        /// スクロールなし(原点初期状態で固定)
        /// </summary>
        None = 0,
 
        /// <summary>
        /// アナログスクロール(ドラッグ⇒IDragHandlerに通知)
        /// </summary>
        Analogue = 1,

        /// <summary>
        /// デジタルスクロール(ドラッグ⇒検知⇒スクロール)
        /// </summary>
        Digital = 2,

        /// <summary>
        /// スナップオンスクロール(デジタルスクロールの後にスナップする)
        /// </summary>
        Snap = 3,
    }
}
