/*
 * Holds a reactive tilt ratio starting at zero, with a fixed maximum drag distance of 400.
 */
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class TiltModel : CAFU.Core.Domain.Model.IModel
    {
        public const float MAXIMUM_DRAG_DISTANCE = 400f;

        readonly ReactiveProperty<float> tiltRatio = new ReactiveProperty<float>();

        public ReactiveProperty<float> TiltRatio => tiltRatio;
    }
}
