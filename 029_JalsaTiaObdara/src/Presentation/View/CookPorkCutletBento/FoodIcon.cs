/*
 * Closes the shared food icon over the pork cutlet bento FoodType.
 */
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Application.Enumerate.CookPorkCutletBento;

namespace JalsaTia.Obdara.Presentation.View.CookPorkCutletBento
{
    public class FoodIcon : BaseFoodIcon<FoodType>
    {
    }
}
