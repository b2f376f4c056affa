/*
 * Confirms the chosen word on the word selection screen. A press plays the button sound at once,
 * and the first tap that follows logs and calls the presenter's OK handler 1.5 seconds later. The
 * presenter's selection-state stream greys the button out and blocks raycasts when it is false,
 * and restores the button when it is true.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Brinenex.Presentation.View.SelectWord
{
    public class ButtonOK : UIBehaviour, IView, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        [SerializeField]
        private Image buttonBlue;
        [SerializeField]
        private Image buttonText;

        private Image ButtonBlue => buttonBlue;
        private Image ButtonText => buttonText;

        protected override void Start()
        {
    	    base.Start();
	        this.RegisterEventActivationHandler();
            // The sound plays at pointer down, before the tap completes, so it plays even if no
            // tap follows. The 1.5 second delay applies only to the logging and the presenter
            // call.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => {GetComponent<AudioSource>().Play(); return this.TapAsObservable().Take(1);})
                .Delay(TimeSpan.FromSeconds(1.5f))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("select_word", "ok");
                    this.GetPresenter().OnClickButtonOK();
                });

            this.GetPresenter().OnChangeWordSelectionStateAsObservable().Where(x => x)
                .Subscribe(x =>
                {
                    ChangeButtonEnable();
                })
                .AddTo(this);

            this.GetPresenter().OnChangeWordSelectionStateAsObservable().Where(x => !x)
                .Subscribe(x =>
                {
                    ChangeButtonDisable();
                })
                .AddTo(this);
        }

        private void ChangeButtonEnable()
        {
            ButtonBlue.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            ButtonText.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            ButtonBlue.raycastTarget = true;
            ButtonText.raycastTarget = true;
        }

        private void ChangeButtonDisable()
        {
            // Grey 150, 150, 150 at full alpha dims both images. Turning raycastTarget off on both
            // stops them from receiving pointer events until ChangeButtonEnable turns it back on.
            ButtonBlue.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            ButtonText.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            ButtonBlue.raycastTarget = false;
            ButtonText.raycastTarget = false;

        }
    }
}
