/*
 * A button that moves the silhouette rabbit sequence forward one step. A press is accepted at most
 * once per second, and only when the presenter says it can go forward. It then waits for the first
 * TapAsObservable value and calls Next. After Next it hides, then picks its sprite for the new
 * step. After Prev it hides or shows itself by CanNext. After any step but the last finishes its
 * animation, it shows itself again when moving on is possible. Init hides it and turns off the
 * shared EventActivator until EnableButton turns it back on.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteRabbit
{
    [RequireComponent(typeof(Image))]
    public class ButtonNext : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Only this step gets the light sprite; every other step gets the normal next sprite.
        /// </summary>
        private const TimelineName.SilhouetteRabbit SHOW_LIGHT_BUTTON_SPRITE_STEP = TimelineName.SilhouetteRabbit.ShowStep2;
        /// <summary>
        /// Presses within this many seconds of an accepted press are dropped by ThrottleFirst.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        [SerializeField] private Sprite nextButtonSprite = default;
        private Sprite NextButtonSprite => nextButtonSprite;
        [SerializeField] private Sprite lightButtonSprite = default;
        private Sprite LightButtonSprite => lightButtonSprite;
        
        protected override void Start()
        {
            base.Start();
            // CanNext is read at press time, so a press made while the current step cannot advance
            // is dropped without starting the tap wait.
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
            
            // The sprite is swapped inside the hide callback, so the new sprite is not seen until
            // the button is shown again.
            this.GetPresenter()
                .OnNextAsObservable()
                .Subscribe(_ =>
                {
                    this.HideAsObservable()
                        .Subscribe(x =>
                        {
                            SetButtonSprite(this.GetPresenter().GetCurrentTimelineName());
                        })
                        .AddTo(this);
                })
                .AddTo(this);
            
            // CanNext is read after the step has moved back, so the button hides or shows for the
            // earlier step.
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

            // The last timeline is filtered out, so the button stays hidden at the end; the
            // Controller handles the last director's stop by moving to the next scene.
            this.GetPresenter()
                .OnFinishAnimationAsObservable()
                .Where(timelineName => timelineName != this.GetPresenter().GetLastTimelineName())
                .Select(_ => this.GetPresenter().CanNext())
                .Subscribe(canNext =>
                {
                    SetActiveByCanNext(canNext);
                    
                    if (canNext)
                    {
                        // Input is only turned back on once the show has emitted, so the button
                        // cannot be pressed mid-show.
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

        /// <summary>
        /// Runs after the subscriptions above are set up, so they exist before the object is
        /// deactivated.
        /// </summary>
        private void Init()
        {
            this.RegisterEventActivationHandler();
            gameObject.SetActive(false);
            EventActivator.Instance.Deactivate();
        }

        private void SetButtonSprite(TimelineName.SilhouetteRabbit currentTimelineName)
        {
            GetComponent<Image>().sprite = currentTimelineName == SHOW_LIGHT_BUTTON_SPRITE_STEP ? LightButtonSprite : NextButtonSprite;
        }

        private void SetActiveByCanNext(bool canNext)
        {
            gameObject.SetActive(canNext);
        }
        
        /// <summary>
        /// Calls Wait, then turns the shared EventActivator back on 100 ms later; the timer is tied
        /// to this component through AddTo.
        /// </summary>
        private void EnableButton()
        {
            this.Wait();
            Observable
                .Timer(TimeSpan.FromMilliseconds(100))
                .Subscribe(_ =>
                {
                    EventActivator.Instance.Activate();
                })
                .AddTo(this);
        }
    }
}
