/*
 * Each time the presenter's centrifugation point stream emits, the value is passed to Render.
 */
using JalsaTia.Norterel.Presentation.View.Common;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.ResultCentrifugation
{
    public class CentrifugationPoint : Point
    {
        protected override void Start()
        {
            this.GetPresenter().OnChangeCentrifugationPointAsObservable
                .Subscribe(Render)
                .AddTo(this);
        }
    }
}
