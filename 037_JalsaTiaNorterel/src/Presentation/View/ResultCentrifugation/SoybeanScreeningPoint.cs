/*
 * Each time the presenter's soybean-screening point stream emits for this result screen, the value
 * is passed to Render.
 */
using JalsaTia.Norterel.Presentation.View.Common;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.ResultCentrifugation
{
    public class SoybeanScreeningPoint : Point
    {
        protected override void Start()
        {
            this.GetPresenter().OnChangeSoybeanScreeningPointAsObservable
                .Subscribe(Render)
                .AddTo(this);
        }
    }
}
