namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
	using JalsaTia.Obdara.Application.Enumerate;
	using JalsaTia.Obdara.Presentation.View.CommonBento;

	/// <summary>
	/// [やさいいためべんとう]具材View
	/// </summary>
	public class FoodIcon : BaseFoodIcon<Application.Enumerate.CookStirFryVegetableBento.FoodType>
	{
	}
}
