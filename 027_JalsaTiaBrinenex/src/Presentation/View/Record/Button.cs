/*
 * Wires the five record-screen buttons so that a press becomes at most one tap, which sends a
 * Firebase tap event and then calls the matching click handler on the presenter shared through the
 * Record Controller. Delete and Hearing first wait for the presenter's recorded-voice-ready signal
 * after each press, then throttle, then wait for the tap. Both also dim to half brightness while
 * the presenter's existence flag is false. Record and Sample throttle the press itself, while Next
 * has no throttle and is shown only in game mode. Each class registers its event activation
 * handler before subscribing.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Record {
    public class ButtonDelete : UIBehaviour, IButtonView {
        /// <summary>
        /// Window for the ThrottleFirst below: after one ready signal passes, any further one
        /// within 1.0 s is dropped. For example, signals at 0 s and 0.4 s let only the first
        /// through, and one at 1.2 s passes again.
        /// </summary>
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            // Each pointer-down waits for the first ready-recorded-voice signal after it, and only
            // then is the throttle applied and the next tap awaited. A press with no ready signal
            // never logs or reaches OnClickButtonDelete.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.GetPresenter().OnReadyRecordedVoiceAsObservable().Take(1))
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "delete",
                        this.GetPresenter().GetSelectedPackType(),
                        this.GetPresenter().SelectedWord().Type,
                        this.GetPresenter().GetCurrentGameMode()
                    );

                    this.GetPresenter().OnClickButtonDelete();
                });

            // Full white tint when the existence flag is true, mid grey (0.5 in each RGB channel,
            // fully opaque) when it is false.
            this.GetPresenter().OnChangeExistanceAsObservable()
                .Subscribe(existance => { this.GetComponent<Image>().color = existance ? new Color(r: 1f, g: 1f, b: 1f, a: 1f) : new Color(r: 0.5f, g: 0.5f, b: 0.5f, a: 1f); })
                .AddTo(this);
        }
    }

    /// <summary>
    /// Uses the same press, ready-signal, throttle and tap chain as ButtonDelete, logged as
    /// listening.
    /// </summary>
    public class ButtonHearing : UIBehaviour, IButtonView {
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.GetPresenter().OnReadyRecordedVoiceAsObservable().Take(1))
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "listening",
                        this.GetPresenter().GetSelectedPackType(),
                        this.GetPresenter().SelectedWord().Type,
                        this.GetPresenter().GetCurrentGameMode()
                    );

                    // Music is paused before the hearing click is handled; the Record Controller
                    // resumes it when the recording or playing scene unloads.
                    this.GetPresenter().PauseMusic();

                    this.GetPresenter().OnClickButtonHearing();
                });

            this.GetPresenter().OnChangeExistanceAsObservable()
                .Subscribe(existance => { this.GetComponent<Image>().color = existance ? new Color(r: 1f, g: 1f, b: 1f, a: 1f) : new Color(r: 0.5f, g: 0.5f, b: 0.5f, a: 1f); })
                .AddTo(this);
        }
    }

    public class ButtonNext : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.GetPresenter().OnChangeGameModeAsObservable()
                .Subscribe(gameMode => {
                    // Visible only in Game mode; any other mode deactivates the button, which also
                    // stops it receiving pointer events.
                    this.gameObject.SetActive(gameMode == GameMode.Game);
                })
                .AddTo(this);

            // No throttle here, unlike the recording buttons.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "next");

                    this.GetPresenter().OnClickButtonNext();
                });
        }
    }

    /// <summary>
    /// Unlike Delete and Hearing, the throttle applies to pointer-downs directly, with no wait for
    /// a ready signal.
    /// </summary>
    public class ButtonRecord : UIBehaviour, IButtonView {
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "record",
                        this.GetPresenter().GetSelectedPackType(),
                        this.GetPresenter().SelectedWord().Type,
                        this.GetPresenter().GetCurrentGameMode()
                    );

                    this.GetPresenter().OnClickButtonRecord();
                });
        }
    }

    public class ButtonSample : UIBehaviour, IButtonView {
        /// <summary>
        /// A slightly longer window than Record: a second press within 1.25 s of an accepted one is
        /// ignored.
        /// </summary>
        const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.25f;

        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "sample",
                        this.GetPresenter().GetSelectedPackType(),
                        this.GetPresenter().SelectedWord().Type,
                        this.GetPresenter().GetCurrentGameMode()
                    );

                    this.GetPresenter().OnClickButtonSample();
                });
        }
    }
}
