using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackFriedChickenBento
{
    /// <summary>
    /// かさねる！からあげしまった弁当のお手本制御
    /// </summary>
    public class SamplePlate : BaseSamplePlate<Application.Enumerate.StackFriedChickenBento.FoodType>
    {
    }
}
