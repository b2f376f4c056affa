/*
 * Shows every count the presenter emits through the Counter base's ShowCount, once the base Start
 * has run; the subscription ends along with this component.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Presentation.View.Common;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// アイテムを拾った数をカウントするのカウンター
    /// </summary>
    public class ItemCounter : Counter
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter()
            .OnCountUpAsObservable()
            .Subscribe(c =>
            {
                ShowCount(c);
            }).AddTo(this);
        }
    }
}
