/*
 * Runs the review screen's timed voice sequence and lets the sample button replay the selected
 * word's voice. Starting hidden, it plays the first clip, plays the word at 3 s, reveals itself
 * and plays the second clip at 4.5 s, and shows the next button at 12.5 s. All audio goes through
 * the single AudioSource on this object, so each new clip replaces the one playing.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using GameObjectExtension;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Extension;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Resource;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameReview
{
    /// <summary>
    /// GameReview サンプルボタン
    /// </summary>
    public class ButtonSample : UIBehaviour, IButtonView
    {
        const float DURATION_SECOND_ACTIVATE_BUTTON = 1.25f;
        
        [SerializeField]
        List<AudioClip> voiceList = default;
        [SerializeField]
        GameObject buttonTextSample = default;
        [SerializeField]
        GameObject buttonNext = default;

        List<AudioClip> VoiceList => voiceList;
        GameObject ButtonTextSample => buttonTextSample;
        GameObject ButtonNext => buttonNext;
        
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);

            HideButtonSample();
            HideButtonNext();

            PlayVoice(VoiceList[0]);
            // Nested timers make the delays add up: 3 s, then 1.5 s more (4.5 s), then 8 s more
            // (12.5 s).
            Observable.Timer(TimeSpan.FromSeconds(3.0d))
                .Subscribe(_ =>
                {
                    PlayTodaysWord();
                    Observable.Timer(TimeSpan.FromSeconds(1.5d))
                        .Subscribe(__ =>
                        {
                            ShowButtonSample();
                            PlayVoice(VoiceList[1]);
                            Observable.Timer(TimeSpan.FromSeconds(8.0d))
                                .Subscribe(___ =>
                                {
                                    ShowButtonNext();
                                });
                        });
                });

            // Presses within 1.25 s of an accepted one are dropped, so the word cannot be replayed
            // in rapid succession.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECOND_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("game_review", "sample", 
                        this.GetPresenter().GetSelectedPackType(), this.GetPresenter().SelectedWord().Type);
                    
                    PlayTodaysWord();
                });
        }

        void PlayTodaysWord()
        {
            // Looks up the sample voice for the selected word's type and plays it.
            PlayVoice(this.GetPresenter().GetSampleVoice(this.GetPresenter().SelectedWord().Type).Value);
        }

        void HideButtonNext()
        {
            ButtonNext.gameObject.SetActive(false);
        }
        void ShowButtonNext()
        {
            ButtonNext.gameObject.SetActive(true);
        }
        
        void HideButtonSample()
        {
            // Hiding uses a CanvasGroup instead of SetActive. The object stays active, so its
            // AudioSource can still play the opening clip while the button is invisible and
            // ignores touches.
            var canvasGroup = gameObject.GetOrAddComponent<CanvasGroup>();
            canvasGroup.alpha = 0f;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }
        void ShowButtonSample()
        {
            var canvasGroup = gameObject.GetOrAddComponent<CanvasGroup>();
            canvasGroup.alpha = 1f;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }
        void PlayVoice(AudioClip clip)
        {
            GetComponent<AudioSource>().clip = clip;
            GetComponent<AudioSource>().Play();
        }
    }
}
