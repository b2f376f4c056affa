/*
 * Chicken tatsuta food piece; all behavior comes from BaseFood with this scene's FoodType.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class Food : BaseFood<Application.Enumerate.CookChickenTatsutaBento.FoodType>
    {
    }
}
