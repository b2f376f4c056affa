namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// クリームの色(トッピングに使用する)
    /// </summary>
    public enum CreamColor
    {
        /// <summary>
        /// The values run 1 to 7, so 0 is not a colour, and adding a colour anywhere but at the end
        /// changes the value of each colour after it.
        /// </summary>
        Orange = 1,     //オレンジ
        Green,          //緑
        Yellow,         //黄色
        White,          //白
        Brown,          //茶色
        Pink,           //ピンク
        Purple,         //紫
    }
}
