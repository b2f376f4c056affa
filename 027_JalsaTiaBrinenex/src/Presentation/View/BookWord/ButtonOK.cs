/*
 * Drives the OK button on the book-word screen: a tap plays the object's AudioSource, and two
 * seconds later it logs a tap event and calls OnClickButtonOK on the BookWord presenter. The
 * presenter's word-selection stream switches the button between an enabled and a greyed-out look,
 * so its state follows whether a word is currently selected.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using Presentation.View.BookWord;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Utility;

namespace JalsaTia.Brinenex.Presentation.View.BookWord
{
    public class ButtonOK : UIBehaviour, IView, IButtonView
    {
        [SerializeField] private Image buttonBlue;
        
        [SerializeField] private Image buttonText;

        private Image ButtonBlue => buttonBlue;
        private Image ButtonText => buttonText;

        protected override void Start()
        {
            base.Start();
            
            this.RegisterEventActivationHandler(true);

            // Each pointer-down opens one tap observation, and Take(1) ends it after the first
            // tap, so one press counts once. The Do plays the sound at once, and Delay holds the
            // logging and the presenter call for two seconds after that.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => ButtonViewExtension.TapAsObservable(this, withSound: true, handleEventActivation: true).Take(1))
                .Do(_ => GetComponent<AudioSource>().Play())
                .Delay(TimeSpan.FromSeconds(2))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventTap("book_word", "ok");
                    this.GetPresenter().OnClickButtonOK();
                }).AddTo(this);

            // Both subscriptions read the same stream: true values enable the button and false
            // values disable it.
            this.GetPresenter().OnChangeWordSelectionStateAsObservable().Where(x => x).Subscribe(x =>
            {
                ChangeButtonEnable();
            }).AddTo(this);
            
            this.GetPresenter().OnChangeWordSelectionStateAsObservable().Where(x => !x).Subscribe(x =>
            {
                ChangeButtonDisable();                
            }).AddTo(this);
        }

        /// <summary>
        /// A full white tint with raycast targets on restores the normal look and lets both images
        /// receive pointer events; ChangeButtonDisable reverses this, tinting to 150 grey and
        /// turning raycasts off.
        /// </summary>
        private void ChangeButtonEnable()
        {
            ButtonBlue.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            ButtonText.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            ButtonBlue.raycastTarget = true;
            ButtonText.raycastTarget = true;
        }

        private void ChangeButtonDisable()
        {
            ButtonBlue.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            ButtonText.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            ButtonBlue.raycastTarget = false;
            ButtonText.raycastTarget = false;
        }
    }
}
