/*
 * Binds the shared bento food view to the fried chicken food types, adding no members.
 */
using Enumerate = JalsaTia.Obdara.Application.Enumerate;
using CommonBento = JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
    public class Food : CommonBento.BaseFood<Enumerate.CookFriedChickenBento.FoodType> { }
}
