/*
 * Introduction skip button whose tappability follows its own animations. A show animation sets
 * ButtonSkipEnabled, a hide animation clears it, and a press counts only while it is set. The
 * first counted press, followed by the button's tap, calls OnTapButtonSkip once. When the
 * presenter reports that the timeline has not been played yet, the Image starts disabled.
 */
namespace JalsaTia.Torralia.Presentation.View.Introduction
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Common.Button.Presentation.View;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using UnityModule;

    [RequireComponent(typeof(Image))]
    public class ButtonSkip : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Starts false, so presses made before any show animation do nothing.
        /// </summary>
        bool ButtonSkipEnabled;

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        void Initialize()
        {
            this.RegisterEventActivationHandler();

            MakeHiddenOnFirstTime();
            StartObservingOnShowAnimation();
            StartObservingOnHideAnimation();
            StartObservingOnPointerDown();
        }

        void MakeHiddenOnFirstTime()
        {
            if (this.GetPresenter().HasBeenTimelinePlayed())
            {
                return;
            }

            // Only the Image is disabled; the GameObject and its subscriptions stay active.
            GetComponent<Image>().enabled = false;
        }

        void StartObservingOnShowAnimation()
        {
            this.ShowAsObservable()
                .Subscribe(_ =>
                {
                    ButtonSkipEnabled = true;
                })
                .AddTo(this);
        }

        void StartObservingOnHideAnimation()
        {
            this.HideAsObservable()
                .Subscribe(_ =>
                {
                    ButtonSkipEnabled = false;
                })
                .AddTo(this);
        }

        void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => ButtonSkipEnabled)
                .Take(1)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnTapButtonSkip();
                })
                .AddTo(this);
        }
    }
}
