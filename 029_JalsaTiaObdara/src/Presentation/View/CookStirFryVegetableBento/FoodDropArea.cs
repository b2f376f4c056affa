namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
	using JalsaTia.Obdara.Application.Enumerate;
	using JalsaTia.Obdara.Presentation.View.CommonBento;

	/// <summary>
	/// [やさいいためべんとう]具材ドロップエリアView
	/// </summary>
	public class FoodDropArea : BaseFoodDropArea<Application.Enumerate.CookStirFryVegetableBento.FoodType>
	{
	}
}
