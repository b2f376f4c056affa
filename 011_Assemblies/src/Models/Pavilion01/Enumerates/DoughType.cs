namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 生地
    /// </summary>
    public enum DoughType
    {
        /// <summary>
        /// The later members count on from 1, so AllergyCacao is 4; inserting a member shifts every
        /// stored value after it.
        /// </summary>
        NormalBasic = 1,    //焼き菓子（普通、基本）
        NormalPumpkin,      //焼き菓子（普通、かぼちゃ）
        AllergyPumpkin,     //焼き菓子（アレルギー、かぼちゃ）
        AllergyCacao,       //焼き菓子（アレルギー、カカオ）
    }
}
