/*
 * Back button on the player-select screen. A tap, or Escape once the button's Image accepts
 * raycasts, logs an analytics tap and asks the presenter to return to the title.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Title;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.PlayerSelect {
    public class ButtonBack : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler(true);

            ////ボタン通常時処理	
            this.OnPointerDownAsObservable().First()
               .SelectMany(_ => this.TapAsObservable(true).First())
               .Subscribe(_ => {
                   FirebaseAnalytics.Instance.LogEventTap("player_select", "back");

                   this.GetPresenter().BackToTitle();
               }).AddTo(this);

            ////ボタンandroidの戻るボタン処理	
            this.OnKeyDownAsObservable(KeyCode.Escape).SkipWhile(x => !this.GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable(true).First())
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("player_select", "back_android");

                    this.GetPresenter().BackToTitle();
                }).AddTo(this);
        }
    }
}
