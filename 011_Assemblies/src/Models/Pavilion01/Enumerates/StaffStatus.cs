namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// スタッフの状態
    /// </summary>
    public enum StaffStatus
    {
        /// <summary>
        /// The values are 1 and 2, so 0 is not a valid status.
        /// </summary>
        Normal = 1,     //通常時
        Delivery,       //配達時

    }
}
