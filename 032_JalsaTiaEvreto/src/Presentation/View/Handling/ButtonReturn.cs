/*
 * Handles the return button. Start shows or hides it with Animator triggers when the presenter
 * signals a change in button visibility, and tints the serialized button with the presenter's
 * incorrect-destination colour. On a throttled tap, Judge compares that colour with the
 * destination colour of the first avatar and records CorrectReturn (hiding the buttons) or
 * Incorrect.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class ButtonReturn : UIBehaviour, IButtonView
    {
        [SerializeField] private GameObject button;
        private GameObject Button => button;
        protected override void Start()
        {
            this.RegisterEventActivationHandler();
            this.GetPresenter()
                .OnChangeButtonsObservable()
                .Subscribe(visibility =>
                {
                    if (visibility) this.GetComponent<Animator>().SetTrigger("Show");
                    else this.GetComponent<Animator>().SetTrigger("Hide");
                })
                .AddTo(this);
            // 0.8 s throttle, a little shorter than the pause button's one second.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(0.8f))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ => { Judge(); })
                .AddTo(this);
            SetColor();
        }

        void Judge()
        {
            var avatarModel = this.GetPresenter().GetFirstAvatarModel();
            var destinationModel = this.GetPresenter().GetIncorrectDestinationModel();

            // The match is made on Color equality alone: if the incorrect destination and the
            // avatar's destination share a colour, the return counts as correct even if they are
            // different models.
            if (destinationModel.Color == avatarModel.DestinationModel.Value.Color)
            {
                Debug.Log("CorrectReturn");
                this.GetPresenter().SetHandlingResultType(HandlingResultType.CorrectReturn);
                // Buttons are hidden only on a correct return; after an Incorrect result the
                // button stays tappable.
                this.GetPresenter().HideButtons();
            }
            else
            {
                Debug.Log("Incorrect");
                this.GetPresenter().SetHandlingResultType(HandlingResultType.Incorrect);
            }
        }
        
        void SetColor()
        {
            // Tints the serialized child object, not this component's own GameObject.
            this.Button.GetComponent<Image>().color = this.GetPresenter().GetIncorrectDestinationModel().Color;
        }
    }
}
