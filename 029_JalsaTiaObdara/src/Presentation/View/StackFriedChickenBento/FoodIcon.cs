using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento
{
    /// <summary>
    /// かさねる！からあげしまった弁当の料理アイコン制御
    /// </summary>
    public class FoodIcon : BaseFoodIcon<Application.Enumerate.StackFriedChickenBento.FoodType>
    {
    }
}
