/*
 * Shows remaining time as the Image fill. Each remaining-time value is divided by the presenter's
 * current finish time; for example, 15 of 30 seconds gives 0.5.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    [RequireComponent(typeof(Image))]
    public class Timer : UIBehaviour, IView
    {
        protected override void Start()
        {
            this.RegisterEventActivationHandler(true);

            ITimerPresenter presenter = CAFU.Core.Presentation.View.ViewExtension.GetPresenter<ITimerPresenter>(this);
            presenter.GetRemainTimeAsObservable()
                .Subscribe(time => Render(time, presenter.GetCurrentFinishTime()))
                .AddTo(this);
        }

        void Render(float time, float finishTime)
        {
            // A finish time of zero or less gives a full bar instead of dividing by it.
            float fillAmount = finishTime > 0 ? time / finishTime : 1f;
            GetComponent<Image>().fillAmount = fillAmount;
        }
    }
}
