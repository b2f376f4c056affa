/*
 * Animates the dialog window and closes the phase loop. Triggers start the Show and Hide clips,
 * and the dispatcher's clip-end events report Shown and Hidden back to the presenter.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class Window : MonoBehaviour, IView
    {
        const string TRIGGER_NAME_SHOW = "Show";
        const string TRIGGER_NAME_HIDE = "Hide";
        const string ANIMATION_CLIP_NAME_SHOW = "Show";
        const string ANIMATION_CLIP_NAME_HIDE = "Hide";

        void Start()
        {
            this.GetPresenter()
                .OnShowAsObservable()
                .Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SHOW));

            this.GetPresenter()
                .OnHideAsObservable()
                .Subscribe(_ => GetComponent<Animator>().SetTrigger(TRIGGER_NAME_HIDE));

            var dispatcher = GetComponent<GeneralDispatcher>();

            // Shown lets the Controller reactivate input and Hidden lets Close unload the scene,
            // so these clip names must match the animator's clips.
            dispatcher.OnDispatchEndAsObservable(ANIMATION_CLIP_NAME_SHOW)
                .Subscribe(_ => this.GetPresenter().Shown());

            dispatcher.OnDispatchEndAsObservable(ANIMATION_CLIP_NAME_HIDE)
                .Subscribe(_ => this.GetPresenter().Hidden());
        }
    }
}
