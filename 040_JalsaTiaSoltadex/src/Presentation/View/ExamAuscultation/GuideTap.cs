/*
 * Plays the auscultation timeline for this GameObject on every pointer-down made while the
 * presenter reports it is controllable. Unlike the injection guide, it has no Take(1), so repeated
 * presses keep triggering it.
 */
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Presentation.View.ExamAuscultation;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;

namespace Jalsatia.Soltadex.Presentation.View.ExamAuscultation
{
    public class GuideTap : UIBehaviour
        , IView
    {
        protected override void Start()
        {
            base.Start();

            var presenter = this.GetPresenter<ExamAuscultationPresenter>();

            this.OnPointerDownAsObservable()
                .Where(_ => presenter.IsControllable)
                .Subscribe(_ =>
                {
                    presenter.PlayAuscultationTimeline(gameObject);
                })
                .AddTo(this);
        }
    }
}
