/*
 * Drives the transition scene's show and hide animations and reports when each one ends, as the
 * view half of the use case's handshake. Ready-to-show plays Show, and the end of the Show clip
 * lets the scenes be swapped. Ready-to-hide plays Hide, and the end of the Hide clip lets the
 * transition scene be unloaded.
 */
using CAFU.Core.Presentation.View;
using UnityModule.AnimationEventDispatcher;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.Transition.Presentation.View.Transition
{
    public class Content : MonoBehaviour, IView
    {
        const string AnimatorTriggerNameShow = "Show";
        const string AnimatorTriggerNameHide = "Hide";
        const string AnimatorClipNameShow = "Show";
        const string AnimatorClipNameHide = "Hide";

        // --------------------------------------------------
        // Call MonoBehaviour
        // --------------------------------------------------

        void Start()
        {
            #region OnNext Observable

            // Because the ready signals are BehaviorSubjects, a Show signal sent before this Start
            // ran is still delivered.
            this.GetPresenter()
                .OnReadyToShowAsObservable()
                .Subscribe(_ => { gameObject.GetComponent<Animator>().SetTrigger(AnimatorTriggerNameShow); });

            this.GetPresenter()
                .OnReadyToHideAsObservable()
                .Subscribe(_ => { gameObject.GetComponent<Animator>().SetTrigger(AnimatorTriggerNameHide); });

            #endregion

            #region OnDispatchEnd Observable

            // End events are matched by clip name, so the Animator's clips must be named Show and
            // Hide.
            gameObject.GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable(AnimatorClipNameShow)
                .Subscribe(_ => { this.GetPresenter().FinishShowAnimation(); });

            gameObject.GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable(AnimatorClipNameHide)
                .Subscribe(_ => { this.GetPresenter().FinishHideAnimation(); });

            #endregion
        }
    }
}
