/*
 * Drives the forward button of the silhouette dog sequence. A press followed by a tap asks the
 * presenter to advance. Presenter events for next, previous and finished animations decide whether
 * the button is shown, which sprite it wears and when the shared EventActivator is switched back
 * on. Start builds all subscriptions first and only then calls Init. AddTo ties every subscription
 * to this component, so it ends when the component is destroyed, not when it is hidden.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteDog
{
    [RequireComponent(typeof(Image))]
    public class ButtonNext : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Timeline step whose button uses the light sprite; every other step uses the normal next
        /// sprite.
        /// </summary>
        private const Domain.Enumerates.TimelineName.SilhouetteDog SHOW_LIGHT_BUTTON_SPRITE_STEP = Domain.Enumerates.TimelineName.SilhouetteDog.ShowStep2;

        /// <summary>
        /// Throttle window: one pointer-down is accepted per this many seconds.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

        [SerializeField]
        private Sprite nextButtonSprite;

        [SerializeField]
        private Sprite lightButtonSprite;

        private Sprite NextButtonSprite => nextButtonSprite;

        private Sprite LightButtonSprite => lightButtonSprite;

        protected override void Start()
        {
            base.Start();

            // ThrottleFirst lets one pointer-down through per second. If advancing is allowed at
            // that moment, only the first tap after it calls Next.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .Where(_ => this.GetPresenter().CanNext<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(presenter => this.GetPresenter().Next<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .AddTo(this);

            this.GetPresenter().OnNextAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Subscribe(_ => {
                    // A new hide subscription is made on each advance. Once it emits, the sprite
                    // is picked for the timeline that is now current, so ShowStep2 gets the light
                    // sprite.
                    this.HideAsObservable()
                        .Subscribe(x => SetButtonSprite(this.GetPresenter().GetCurrentTimelineName<Domain.Enumerates.TimelineName.SilhouetteDog>()))
                        .AddTo(this);
                })
                .AddTo(this);

            // Going back re-checks CanNext. When it is false the button is hidden; otherwise it is
            // re-enabled with the sprite of the new current step.
            this.GetPresenter().OnPrevAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Select(_ => this.GetPresenter().CanNext<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Subscribe(canNext => {
                    this.SetActiveByCanNext(canNext);
                    if(canNext) {
                        this.EnableButton();
                        this.SetButtonSprite(this.GetPresenter().GetCurrentTimelineName<Domain.Enumerates.TimelineName.SilhouetteDog>());
                    }
                })
                .AddTo(this);

            // Only a finished timeline other than the last one, at a point where advancing is
            // allowed, makes the button visible and then re-enables input after showing.
            this.GetPresenter().OnFinishAnimationAsObservable<Domain.Enumerates.TimelineName.SilhouetteDog>()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Where(_ => this.GetPresenter().CanNext<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Select(_ => this.GetPresenter().CanNext<Domain.Enumerates.TimelineName.SilhouetteDog>())
                .Subscribe(canNext =>
                {
                    this.SetActiveByCanNext(canNext);
                    if(canNext)
                    {
                        this.ShowAsObservable()
                            .Where(_ => canNext)
                            .Subscribe(_ => this.EnableButton())
                            .AddTo(this);
                    }
                })
                .AddTo(this);

            this.Init();
        }

        private void Init()
        {
            this.RegisterEventActivationHandler();
            // The object is hidden and the activator is off until a presenter event turns them
            // back on. This is done after the subscriptions so they are already in place.
            this.gameObject.SetActive(false);
            Singleton<EventActivator>.Instance.Deactivate();
        }

        private void SetButtonSprite(Domain.Enumerates.TimelineName.SilhouetteDog currentTimelineName)
        {
            // Compares with the single light step, e.g. ShowStep2 gives LightButtonSprite and any
            // other step gives NextButtonSprite.
            this.GetComponent<Image>().sprite = currentTimelineName == SHOW_LIGHT_BUTTON_SPRITE_STEP ? LightButtonSprite : NextButtonSprite;
        }

        private void SetActiveByCanNext(bool canNext)
        {
            this.gameObject.SetActive(canNext);
        }

        private void EnableButton()
        {
            this.Wait();

            // The activator is switched on 100 ms after Wait rather than at once.
            Observable.Timer(System.TimeSpan.FromMilliseconds(100))
                .Subscribe(_ => Singleton<EventActivator>.Instance.Activate())
                .AddTo(this);
        }
    }
}
