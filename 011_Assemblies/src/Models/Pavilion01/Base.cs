namespace Models.Pavilion01
{
	/// <summary>
	/// Pavilion01のModelの基底クラス
	/// </summary>
	public abstract class Base
    {
        /// <summary> おみせの なまえ :  Pavilion01. </summary>
        private const string PAVILION_NAME = "Pavilion01";
    }    
}
