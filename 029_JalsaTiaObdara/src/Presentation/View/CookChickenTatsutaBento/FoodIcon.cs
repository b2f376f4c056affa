/*
 * Food icon for this scene; all behavior comes from BaseFoodIcon with the chicken tatsuta
 * FoodType.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookChickenTatsutaBento
{
    public class FoodIcon : BaseFoodIcon<Application.Enumerate.CookChickenTatsutaBento.FoodType>
    {
    }
}
