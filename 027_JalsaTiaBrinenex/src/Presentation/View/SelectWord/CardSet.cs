/*
 * One selectable word card. On Start it shows the injected word's illustration, plus a played icon
 * if the presenter reports that word as played. It turns taps into selection calls to the
 * presenter, and shows its selection frame only while the presenter's selected word is this card's
 * model.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityModule.Event.UIEvent;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Brinenex.Presentation.View.SelectWord
{
    public class CardSet : UIBehaviour, IView, JalsaTia.Common.Button.Presentation.View.IButtonView, IInjectableView<IWordModel>
    {
        private IWordModel WordModel { get; set; }

        [SerializeField]
        private Image wordIllust;
        [SerializeField]
        private Image frameChoiceCard;
        [SerializeField]
        private Image iconPlayed;

        private Image WordIllust => wordIllust;
        private Image FrameChoiceCard => frameChoiceCard;
        private Image IconPlayed => iconPlayed;

        /// <summary>
        /// Window in seconds for ThrottleFirst: after an accepted pointer down, further pointer
        /// downs within one second are dropped.
        /// </summary>
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            Render();

            this.OnPointerDownAsObservable()
                .ThrottleFirst(System.TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ =>
                {
                    // Only the first tap after each accepted press counts.
                    return this.TapAsObservable(true, false).Take(1);
                })
                .Subscribe(_ =>
                {
                    // Logs the selected pack type and this word's type before the presenter
                    // selects the card.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("select_word", "word", this.GetPresenter().GetSelectedPackType(), WordModel.Type);
                    this.GetPresenter().OnClickCardSet(WordModel);
                });

            this.GetPresenter().OnChangeSelectedWordAsObservable()
                .Subscribe(wordModel =>
                {
                    // Models are compared by reference. Every card receives each change, and only
                    // the card holding the same model shows its frame, so the other cards hide
                    // theirs.
                    FrameChoiceCard.gameObject.SetActive(wordModel == WordModel);
                })
                .AddTo(this);
        }

        public void Inject(IWordModel model)
        {
            WordModel = model;
        }

        private void Render()
        {
            WordIllust.sprite = WordModel.Sprite;
            IconPlayed.gameObject.SetActive(this.GetPresenter().IsPlayedWord(WordModel.Type));
        }
    }
}
