/*
 * Binds the shared bento drop area base to this scene's FoodType enum and adds no behaviour of its
 * own.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UniRx;
using static JalsaTia.Obdara.Application.Enumerate.StackNoriBento;

namespace JalsaTia.Obdara.Presentation.View.StackNoriBento
{
    public class FoodDropArea : BaseFoodDropArea<FoodType>
    {
    }
}
