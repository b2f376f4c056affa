namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 顧客の状態
    /// </summary>
    public enum CustomerStatus
    {
        /// <summary>
        /// The values run 1 to 4, with GoHome last, and 0 is not a status.
        /// </summary>
        Normal = 1,     //通常時
        OpenMouse,      //口開け時
        Smile,          //笑顔時
        GoHome,         //完成して家に帰る時
    }
}
