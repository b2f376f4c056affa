/*
 * Specialises the shared bento food icon for the nori bento FoodType enum, adding nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Application.Enumerate.CookNoriBento;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public class FoodIcon : BaseFoodIcon<FoodType>
    {
    }
}
