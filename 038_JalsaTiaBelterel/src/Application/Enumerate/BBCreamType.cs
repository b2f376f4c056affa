namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// BBクリームの種類
    /// </summary>
    public enum BBCreamType
    {
        /// <summary>
        /// ナチュラルベージュ
        /// </summary>
        NaturalBeige,
        /// <summary>
        /// ベージュ
        /// </summary>
        Beige,
        /// <summary>
        /// ナチュラルオークル
        /// </summary>
        NaturalOchre,
        /// <summary>
        /// 戻るよう
        /// </summary>
        None
    }
}
