namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// スタッフの種類
    /// </summary>
    public enum StaffType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset StaffType is 0 and matches no staff.
        /// </summary>
        A = 1,
        B = 2,
    }
}
