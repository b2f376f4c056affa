/*
 * Plays the mask's Show and Hide animator triggers as the dialog enters those phases. It reports
 * no completion, so the phase ends come from the Window.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class BlockingMask : MonoBehaviour, IView
    {
        const string TRIGGER_NAME_SHOW = "Show";
        const string TRIGGER_NAME_HIDE = "Hide";

        void Start()
        {
            this.GetPresenter()
                .OnShowAsObservable()
                .Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW));

            this.GetPresenter()
                .OnHideAsObservable()
                .Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_HIDE));
        }
    }
}
