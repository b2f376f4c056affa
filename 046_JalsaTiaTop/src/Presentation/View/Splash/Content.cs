/*
 * Plays the "Hide" fade-out when the presenter first signals the start of a transition. Later
 * signals are ignored because of Take(1). When the attached animation event dispatcher reports its
 * end, the view calls the presenter's OnFinishFadeOut, which completes the splash handoff.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.Splash
{
    /// <summary>スプラッシュ画面コンテンツ部分のView</summary>
    public class Content : MonoBehaviour, IView
    {
        /// <summary>フェードアウト用のAnimationTrigger名</summary>
        private const string AnimationTriggerNameHide = "Hide";

        private void Start()
        {
            GetComponent<UnityModule.AnimationEventDispatcher.GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(_ => this.GetPresenter().OnFinishFadeOut());

            this.GetPresenter()
                .OnBeginTransitionAsObservable
                .Take(1)
                .Subscribe(_ =>
                {
                    var animator = GetComponent<Animator>();
                    animator.SetTrigger(AnimationTriggerNameHide);
                });
        }
    }
}
