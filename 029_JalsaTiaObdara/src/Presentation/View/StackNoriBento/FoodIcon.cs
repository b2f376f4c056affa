/*
 * Binds the shared bento food icon base to this scene's FoodType enum, without adding any members
 * or behaviour.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using static JalsaTia.Obdara.Application.Enumerate.StackNoriBento;

namespace JalsaTia.Obdara.Presentation.View.StackNoriBento
{
    public class FoodIcon : BaseFoodIcon<FoodType>
    {
    }
}
