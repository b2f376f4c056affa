using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento
{
    /// <summary>
    /// かさねる！からあげしまった弁当の料理を置くエリア制御
    /// </summary>
    public class FoodDropArea : BaseFoodDropArea<Application.Enumerate.StackFriedChickenBento.FoodType>
    {
    }
}
