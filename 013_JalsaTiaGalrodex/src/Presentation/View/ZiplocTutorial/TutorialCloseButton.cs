/*
 * Close button for the ziploc tutorial, shown and hidden through Animator triggers. It starts
 * shown if the tutorial was already watched and is shown when the presenter reports the end of the
 * tutorial. A pointer down, or Escape while the image takes raycasts, leads to OnClickCloseButton
 * after a tap, and each route logs its own tap event.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocTutorial
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Image))]
    public class TutorialCloseButton : UIBehaviour, IButtonView, IView
    {
        private Animator Animator { get; set; }
        private Image Image { get; set; }

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Fetched before Toggle, which reads the Animator.
            Animator = GetComponent<Animator>();
            Image = GetComponent<Image>();

            // A first-time viewer gets the Hide trigger, so the button stays hidden until the
            // tutorial ends.
            Toggle(this.GetPresenter<IAdditiveTutorialPresenter>().HasWatchedTutorial(SceneName.Ziploc_Tutorial));

            // Called as a static method to pick this namespace's ViewExtention, which returns the
            // tutorial presenter rather than the generic lookup used above.
            ViewExtention.GetPresenter(this).OnEndTutorialAsObservable
                .Subscribe(_ => Toggle(true))
                .AddTo(this);
            
            // A pointer down on this button plays the tap animation, and closes when it ends.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("ziploc_tutorial", "close");
                    this.GetPresenter().OnClickCloseButton();
                })
                .AddTo(this);

            // Escape acts only while the image is a raycast target, and also closes when the tap
            // animation it plays ends.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => Image.raycastTarget)
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("ziploc_tutorial", "close_android");
                    this.GetPresenter().OnClickCloseButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Sets the Show or Hide trigger unless layer 0 is already in the state of that name, so a
        /// repeated call leaves no pending trigger to fire a later transition.
        /// </summary>
        private void Toggle(bool show)
        {
            var toggle = show ? "Show" : "Hide";
            if (this.Animator.GetCurrentAnimatorStateInfo(0).IsName(toggle))
                return;

            this.Animator.SetTrigger(toggle);
        }
    }
}
