/*
 * Reacts to the first pointer-down on this guide made while the presenter allows tapping the
 * syringe. It reports the guide tap and then plays the clear timeline. Later presses are ignored.
 */
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;

namespace Jalsatia.Soltadex.Presentation.View.Injection
{
    public class GuideTap : UIBehaviour
        , IView
    {
        protected override void Start()
        {
            base.Start();

            var presenter = this.GetPresenter<InjectionPresenter>();

            this.OnPointerDownAsObservable()
                .Where(_ => presenter.CanTapSyringe)
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.OnGuideTapped();
                    presenter.PlayClearTimeline();
                })
                .AddTo(this);
        }
    }
}
