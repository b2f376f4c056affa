/*
 * Each time the presenter's malt-catch point stream emits, the value is passed to Render.
 */
using JalsaTia.Norterel.Presentation.View.Common;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.ResultMaltCatch
{
    public class MaltCatchPoint : Point
    {
        protected override void Start()
        {
            this.GetPresenter().OnChangeMaltCatchPointAsObservable
                .Subscribe(Render)
                .AddTo(this);
        }
    }
}
