/*
 * Closes the shared bento drop area over the pork cutlet bento FoodType enum.
 */
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    public class FoodDropArea : BaseFoodDropArea<FoodType>
    {
    }
}
