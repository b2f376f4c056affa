namespace Models.Common
{
	/// <summary>
	/// Commonのモデルの基底クラス
	/// </summary>
	public abstract class Base
    {
    }
}
