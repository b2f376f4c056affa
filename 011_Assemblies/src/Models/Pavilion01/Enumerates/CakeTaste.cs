namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 味
    /// </summary>
    public enum CakeTaste
    {
        /// <summary>
        /// The values run 1 to 8 with no 0 member, so an unset CakeTaste holds 0, which is not a
        /// named taste.
        /// </summary>
        Normal = 1,         //ノーマル
        Chocolate,          //チョコ
        Strawberry,         //イチゴ
        Matcha,             //抹茶
        PumpkinPowder,      //かぼちゃ粉
        PumpkinPaste,       //かぼちゃペースト
        CocoaPowder,        //ココア
        ChocolateAnimal,    //チョコ（アニマル）
    }
}
