namespace Models.Main
{
	/// <summary>
	/// Mainのモデルの基底クラス
	/// </summary>
	public abstract class Base
    {
    }
}
