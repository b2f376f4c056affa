namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 顧客の種類
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// A is 1 and later letters count on from it, so D is 4.
        /// </summary>
        A = 1,  //この辺は、こういうのしかなかったので一旦ばらばら（ABCD）とします。
        B,
        C,
        D,
    }
}
