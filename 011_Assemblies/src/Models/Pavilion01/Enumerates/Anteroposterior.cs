namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 体の向きの前後
    /// </summary>
    public enum Anteroposterior
    {
        /// <summary>
        /// Front is 1 and Back is 2, and an unset value of 0 is neither.
        /// </summary>
        Front = 1,          //体の向きが前
        Back,               //体の向きが後
    }
}
