/*
 * Binds the shared bento drop area to the fried chicken food types, adding no members.
 */
using Enumerate = JalsaTia.Obdara.Application.Enumerate;
using CommonBento = JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    public class FoodDropArea : CommonBento.BaseFoodDropArea<Enumerate.CookFriedChickenBento.FoodType> { }
}
