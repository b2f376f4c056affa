namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// ケーキのタイプ
    /// </summary>
    public enum CakeType
    {
        /// <summary>
        /// Numbering starts at 7 to follow the Cake numbers, but Cake11_2 takes 13, so every later
        /// number is one above its name: Cake12 is 14 and Cake30 is 32.
        /// </summary>
        Special = 7,
        Cake08,
        Cake09,
        Cake10,
        Cake11,
        /// <summary>
        /// Inserting or removing a member here renumbers every later cake.
        /// </summary>
        Cake11_2,
        Cake12,
        Cake13,
        Cake14,
        Cake15,
        Cake16,
        Cake17,
        Cake18,
        Cake19,
        Cake20,
        Cake21,
        Cake22,
        Cake23,
        Cake24,
        Cake25,
        Cake26,
        Cake27,
        Cake28,
        Cake29,
        Cake30,
        // The older names that Prepare's phase scripts are keyed by; Cake07 is the Special cake. Kept last,
        // so value 7 still reads as Special.
        Cake06 = 6,
        Cake07 = Special,
    }
}
