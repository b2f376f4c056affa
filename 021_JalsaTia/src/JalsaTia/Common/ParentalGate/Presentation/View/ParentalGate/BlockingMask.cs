/*
 * Fires the mask's Animator Show and Hide triggers on the gate's Show and Hide stages, so the mask
 * animates in step with the gate. It reports no stage back to the presenter.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class BlockingMask : MonoBehaviour, IView
    {
        private const string TRIGGER_NAME_SHOW = "Show";
        private const string TRIGGER_NAME_HIDE = "Hide";

        private void Start()
        {
            this.GetPresenter().OnShowAsObservable().Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW));
            this.GetPresenter().OnHideAsObservable().Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_HIDE));
        }
    }
}
