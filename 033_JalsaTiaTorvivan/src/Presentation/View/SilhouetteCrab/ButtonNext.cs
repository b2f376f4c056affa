/*
 * Drives the forward button of the silhouette crab slides. Start wires it to the shared presenter.
 * A throttled press-and-tap asks the presenter to advance. The presenter's next, previous and
 * animation-finished streams decide whether the button is shown, which sprite it uses and when the
 * event activator is switched back on. Init runs last and hides the object after the subscriptions
 * exist; since Start runs only once, the presenter subscriptions keep running while the object is
 * inactive and are what bring it back.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteCrab
{
    [RequireComponent(typeof(Image))]
    public class ButtonNext : UIBehaviour, IButtonView
    {
        private const TimelineName.SilhouetteCrab SHOW_LIGHT_BUTTON_SPRITE_STEP = TimelineName.SilhouetteCrab.ShowStep1;

        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        [SerializeField]
        private Sprite nextButtonSprite;

        [SerializeField]
        private Sprite lightButtonSprite;

        private Sprite NextButtonSprite => nextButtonSprite;

        private Sprite LightButtonSprite => lightButtonSprite;

        protected override void Start()
        {
            base.Start();
            // Presses closer than one second apart are dropped, and a press counts only while the
            // presenter can advance; the advance then waits for the first tap that follows that
            // press.
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().CanNext())
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(presenter =>
                {
                    this.GetPresenter().Next();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnNextAsObservable()
                .Subscribe(_ =>
                {
                    // Each advance adds a new subscription that swaps the sprite once the hide
                    // completes, reading the current timeline name at that moment rather than when
                    // the advance fired.
                    this
                        .HideAsObservable()
                        .Subscribe(x => SetButtonSprite(this.GetPresenter().GetCurrentTimelineName()))
                        .AddTo(this);
                })
                .AddTo(this);

            this.GetPresenter()
                .OnPrevAsObservable()
                .Select(_ => this.GetPresenter().CanNext())
                .Subscribe(canNext =>
                {
                    SetActiveByCanNext(canNext);
                    if (canNext)
                    {
                        EnableButton();
                        SetButtonSprite(this.GetPresenter().GetCurrentTimelineName());
                    }
                })
                .AddTo(this);

            // Finishing the last timeline is filtered out, so this stream does not bring the
            // button back after the final slide; otherwise the button is shown when CanNext holds,
            // and the event activator is switched on once showing completes.
            this.GetPresenter()
                .OnFinishAnimationAsObservable()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName())
                .Select(_ => this.GetPresenter().CanNext())
                .Subscribe(canNext =>
                {
                    SetActiveByCanNext(canNext);
                    if (canNext)
                    {
                        this.ShowAsObservable()
                            .Where(_ => canNext)
                            .Subscribe(_ =>
                            {
                                EnableButton();
                            })
                            .AddTo(this);
                    }
                })
                .AddTo(this);

            Init();
        }

        private void Init()
        {
            this.RegisterEventActivationHandler(true);
            // Deactivating here keeps the event activator off until the first EnableButton timer
            // activates it again.
            gameObject.SetActive(false);
            Singleton<EventActivator>.Instance.Deactivate();
        }

        private void SetButtonSprite(TimelineName.SilhouetteCrab currentTimelineName)
        {
            // For example, while ShowStep1 is the current timeline the light sprite is used; every
            // other step gets the next sprite. GetComponent relies on the Image that the class
            // attribute requires.
            GetComponent<Image>().sprite = (currentTimelineName == TimelineName.SilhouetteCrab.ShowStep1) ?
                LightButtonSprite :
                NextButtonSprite;
        }

        private void SetActiveByCanNext(bool canNext)
        {
            gameObject.SetActive(canNext);
        }

        private void EnableButton()
        {
            // Activation comes 100 ms after Wait, and AddTo ties the timer to this component, so
            // it is cancelled if the button is destroyed before it fires.
            this.Wait();
            Observable
                .Timer(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
