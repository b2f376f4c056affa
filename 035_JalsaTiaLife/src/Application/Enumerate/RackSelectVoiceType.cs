namespace JalsaTia.Life.Application.Enumerate
{
    /// <summary>
    /// Which voice line plays after a food is dropped into the basket.
    /// </summary>
    public enum RackSelectVoiceType
    {
        /// <summary>
        /// 正解した時
        /// </summary>
        Correct,
        /// <summary>
        /// 不正解だった時
        /// </summary>
        Incorrect,
        /// <summary>
        /// 同じ食材を選んだ時
        /// </summary>
        Same,
    }
}
