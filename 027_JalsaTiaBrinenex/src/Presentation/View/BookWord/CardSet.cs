/*
 * Shows one word card in the book-word list: its illustration, a recorded-voice icon when the
 * presenter reports a recording for the word's type, and a frame while this card's word is the
 * selected one. A tap logs analytics with the pack and word types and passes the word to
 * OnClickCardSet. The word arrives through Inject, which must run before Start because Render
 * reads WordModel.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Common.Button.Presentation.View;
using Presentation.View.BookWord;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;

namespace JalsaTia.Brinenex.Presentation.View.BookWord
{
    public class CardSet : UIBehaviour, IView, IButtonView, IInjectableView<IWordModel>
    {
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;

        [SerializeField] private Image wordIllust;

        [SerializeField] private Image frameChoiceCard;

        [SerializeField] private Image iconRecorded;

        private IWordModel WordModel { get; set; }

        private Image WordIllust => wordIllust;

        private Image FrameChoiceCard => frameChoiceCard;

        private Image IconRecorded => iconRecorded;

        protected override void Start()
        {
            Render();

            // ThrottleFirst drops pointer-downs within one second after an accepted one; presses
            // at 0 s, 0.4 s and 1.2 s let only the first and third through.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "book_word",
                        "word",
                        this.GetPresenter().GetSelectedPackModel().Type,
                        WordModel.Type);
                    this.GetPresenter().OnClickCardSet(WordModel);
                });

            this.GetPresenter().OnChangeSelectedWordAsObservable().Subscribe(wordModel =>
            {
                // With interface operands, == compares references, so only the card holding the
                // very model object that was emitted shows its frame.
                FrameChoiceCard.gameObject.SetActive(wordModel == WordModel);
            }).AddTo(this);
        }

        public void Inject(IWordModel model)
        {
            WordModel = model;
        }

        private void Render()
        {
            WordIllust.sprite = WordModel.Sprite;
            IconRecorded.gameObject.SetActive(this.GetPresenter().IsRecordedVoice(WordModel.Type));
        }
    }
}
