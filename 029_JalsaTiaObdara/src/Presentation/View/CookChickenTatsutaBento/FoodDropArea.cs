/*
 * Drop target for chicken tatsuta food; all behavior comes from BaseFoodDropArea with this scene's
 * FoodType.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class FoodDropArea : BaseFoodDropArea<Application.Enumerate.CookChickenTatsutaBento.FoodType>
    {
    }
}
