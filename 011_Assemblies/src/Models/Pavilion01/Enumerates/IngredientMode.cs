namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 材料の状態
    /// </summary>
    public enum IngredientMode
    {
        /// <summary>
        /// The values go from 1 to 4 in the order of a drag, from icon through grip and move to
        /// drop.
        /// </summary>
        Icon = 1,           //アイコン
        Gripping,           //つかみ中
        Moving,             //移動中
        Dropping,           //ドロップ中
    }
}
