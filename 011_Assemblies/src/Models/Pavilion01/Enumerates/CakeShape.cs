namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 型の形
    /// </summary>
    public enum CakeShape
    {
        /// <summary>
        /// Circle is 0 and is therefore the default shape for any field left unset.
        /// </summary>
        Circle = 0,     //丸型
        Square,         //四角型
        Rectangle,      //長方形
        Heart,          //ハート型
        Halloween,      //ハロウィン
    }
}
