/*
 * OK button of the book-package screen. On start it clears the pack choice. After that, its look
 * and clickability follow the presenter's pack-selection stream: true shows both images at full
 * colour and makes them clickable, false greys them and stops them receiving pointer events. A tap
 * logs analytics and calls OnClickButtonOK.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine.UI;

namespace JalsaTia.Brinenex.Presentation.View.BookPackage
{
    public class ButtonOK : UIBehaviour, IButtonView
    {
        /// <summary>
        /// The button face and its text are separate Images, and both are always recoloured and
        /// toggled together.
        /// </summary>
        [SerializeField] Image buttonBlue;
        [SerializeField] Image buttonText;

        UnityEngine.UI.Image ButtonBlue { get { return buttonBlue; } }
        UnityEngine.UI.Image ButtonText { get { return buttonText; } }

        // ================================================================ Unity Event

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Clears any pack chosen before, ahead of the selection-state subscriptions below.
            this.GetPresenter().ClearPack();

            // Button
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ =>
                {
                    // Each pointer-down waits for one tap (Take(1)), so one press confirms at most
                    // once.
                    FirebaseAnalytics.Instance.LogEventTap("book_package", "ok");
                    this.GetPresenter().OnClickButtonOK();
                });

            // Button
            this.GetPresenter().OnChangePackSelectionStateAsObservable().Where(x => x)
                .Subscribe(x => ChangeButtonEnable())
                .AddTo(this);

            // One stream is split by two filters: true values enable the button and false values
            // disable it.
            this.GetPresenter().OnChangePackSelectionStateAsObservable().Where(x => !x)
                .Subscribe(x => ChangeButtonDisable())
                .AddTo(this);
        }

        void ChangeButtonEnable()
        {
            // A Unity UI Image colour multiplies its sprite, so white at alpha 255 shows the
            // sprite unchanged.
            ButtonBlue.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            ButtonText.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

            // With raycastTarget on, the images receive pointer events again; the disabled state
            // turns it off so taps pass through them.
            ButtonBlue.raycastTarget = true;
            ButtonText.raycastTarget = true;
        }

        void ChangeButtonDisable()
        {
            // 150 of 255 scales each channel to about 59%, which darkens the button while alpha
            // stays fully opaque.
            ButtonBlue.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            ButtonText.GetComponent<Image>().color = new Color32(150, 150, 150, 255);

            ButtonBlue.raycastTarget = false;
            ButtonText.raycastTarget = false;
        }
    }
}
