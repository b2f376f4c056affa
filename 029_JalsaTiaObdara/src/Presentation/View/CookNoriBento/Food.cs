/*
 * Binds the shared bento food view to the nori bento FoodType enum.
 */
using UnityEngine.UI;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Application.Enumerate.CookNoriBento;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public class Food : BaseFood<FoodType>
    {
    }
}
