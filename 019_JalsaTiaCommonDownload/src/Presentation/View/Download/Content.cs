/*
 * Plays the content's show animation, then tells the presenter the download may start once the
 * Show clip's end is dispatched.
 */
using System;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Common.Download.Presentation.View.Download {
    public class Content: MonoBehaviour, IView {
        const string ANIMATOR_CLIP_NAME_HIDE = "Hide";
        const string ANIMATOR_CLIP_NAME_SHOW = "Show";

        const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

        void Start () {
            // Subscribes before setting the trigger below, so the end event of the animation it
            // starts cannot be missed.
            this.GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable(ANIMATOR_CLIP_NAME_SHOW)
            .Subscribe(_ => {
                this.GetPresenter().ReadyToDownload();
            });

            // The trigger and clip share the name Show, but they are separate Animator settings.
            this.GetComponent<Animator>().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
    }
}
