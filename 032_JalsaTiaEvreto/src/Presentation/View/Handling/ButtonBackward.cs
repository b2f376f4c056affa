/*
 * Backward sorting button of the handling screen. Start registers the activation handler, follows
 * the presenter's button visibility with Show and Hide triggers, colours the button with the
 * presenter's destination colour and wires taps to Judge. Judge accepts the first avatar only when
 * its destination colour matches this button and its number is over 30. In that case it reports
 * CorrectLower and hides the buttons; anything else reports Incorrect.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain;
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    /// <summary>
    /// 仕分け先のボタンのView.
    /// </summary>
    public class ButtonBackward : UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject button;

        private GameObject Button
        {
            get
            {
                return button;
            }
        }

        /// <summary>
        /// Presenterが作られたときに、ボタンの表示を同期する.
        /// </summary>
        protected override void Start()
        {
            // Instantiateされた時にActivationが発生するようにする
            this.RegisterEventActivationHandler();

            // Each visibility change fires Show or Hide. Below, a press waits for one tap, and any
            // press within the handling-button duration after an accepted one is dropped, so a
            // burst of touches is judged once.
            this.GetPresenter().OnChangeButtonsObservable()
                .Subscribe(visibility =>
                {
                    if (visibility)
                    {
                        GetComponent<Animator>().SetTrigger("Show");
                    }
                    else
                    {
                        GetComponent<Animator>().SetTrigger("Hide");
                    }
                })
                .AddTo(this);

            // 仕分けを確定させるボタンタップイベントを監視する
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON_FOR_HANDLING))
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => Judge())
                .AddTo(this);

            SetColor();
        }

        /// <summary>
        /// 判定処理を行う.
        /// </summary>
        private void Judge()
        {
            // For example, a matching colour with number 42 gives CorrectLower. Number 30 or a
            // colour mismatch gives Incorrect without calling HideButtons, so the buttons'
            // visibility is left as it was.
            if (ColorIsCorrect() && NumberIsLower())
            {
                UnityEngine.Debug.Log("CorrectLower");
                this.GetPresenter().SetHandlingResultType(HandlingResultType.CorrectLower);
                this.GetPresenter().HideButtons();
            }
            else
            {
                UnityEngine.Debug.Log("Incorrect");
                this.GetPresenter().SetHandlingResultType(HandlingResultType.Incorrect);
            }
        }

        /// <summary>
        /// 仕分け先のカラーが正しいかどうかを判定する.
        /// </summary>
        /// <returns>カラーが正しいかどうか</returns>
        private bool ColorIsCorrect()
        {
            var avatarModel = this.GetPresenter().GetFirstAvatarModel();
            var destinationModel = this.GetPresenter().GetDestinationModel();
            return destinationModel.Color == avatarModel.DestinationModel.Value.Color;
        }

        /// <summary>
        /// 番地が正しいかどうかを判定する.
        /// </summary>
        /// <returns>番地が正しいかどうか</returns>
        private bool NumberIsLower()
        {
            // Over 30 counts as the lower half, the same split Avatar uses to point its icons
            // down.
            return this.GetPresenter().GetFirstAvatarModel().Number.Value > 30;
        }

        /// <summary>
        /// キャラクターに割り当てられた色にボタンのカラーを変更する.
        /// </summary>
        private void SetColor()
        {
            // The colour is read once at Start, so it does not follow later changes of
            // destination.
            Button.GetComponent<Image>().color = this.GetPresenter().GetDestinationModel().Color;
        }
    }
}
