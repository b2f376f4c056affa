/*
 * Shows the presenter's rounded time as five digit sprites and hides star animators as the star
 * value changes. Rounded-time changes drive two subscriptions. The one set up in Start asks the
 * presenter for this scene's star and updates the stars only when that value changes. The other is
 * added only after the opening ends and renders the digits.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using JalsaTia.Renbevia.Application.Enumerates;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using System;
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Assertions;
    using UnityEngine.UI;

    public class Timer : MonoBehaviour, IView
    {
        /// <summary>
        /// Caps the two-digit fraction at 99 so that a fraction rounded up never indexes a sprite
        /// past nine.
        /// </summary>
        private const int MAXIMUM_NUMBER = 99;

        /// <summary>
        /// Indexed by digit value, so it needs at least ten sprites in order from 0 to 9.
        /// </summary>
        [SerializeField]
        private List<Sprite> numberImageList = null;

        [SerializeField]
        private Image digit0 = null;

        [SerializeField]
        private Image digit1 = null;

        [SerializeField]
        private Image digit2 = null;

        [SerializeField]
        private Image digit3 = null;

        [SerializeField]
        private Image digit4 = null;

        [SerializeField]
        private Animator Star1 = null;

        [SerializeField]
        private Animator Star2 = null;

        [SerializeField]
        private Animator Star3 = null;

        /// <summary>
        /// Compared with each new star so that RenderStar runs only when the value changes.
        /// </summary>
        private StarType currentStar;

        private List<Sprite> NumberImageList => this.numberImageList;
        private Image Digit0 => this.digit0;
        private Image Digit1 => this.digit1;
        private Image Digit2 => this.digit2;
        private Image Digit3 => this.digit3;
        private Image Digit4 => this.digit4;

        private void Start()
        {
            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ =>
                {
                    this.StartCountTime();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnRoundedTimeChangedAsObservable()
                .Subscribe(x =>
                {
                    var star = this.GetPresenter().GetStar(SceneName.TransmissionGas);
                    if (star != this.currentStar)
                    {
                        this.currentStar = star;
                        this.RenderStar();
                    }
                })
                .AddTo(this);
        }

        private void StartCountTime()
        {
            // Created only after the opening ends, so the digits keep their scene sprites until
            // then.
            this.GetPresenter().OnRoundedTimeChangedAsObservable().Subscribe(this.Render);
        }

        /// <summary>
        /// Example: 12.345 gives wholeNumber = 12, decimalNumber = 35, shown as 12 and 35 with the
        /// hundreds digit hidden.
        /// </summary>
        private void Render(float number)
        {
            var wholeNumber = (int)number;
            // Example: 9.996 gives a fraction that rounds to 1.00, so decimalNumber is 100 and the
            // next line clamps it to 99, shown as 9.99.
            var decimalNumber = (int)(Math.Round(number - wholeNumber, 2, MidpointRounding.AwayFromZero) * 100);
            decimalNumber = Math.Min(decimalNumber, MAXIMUM_NUMBER);

            // Below 10 both leading digits are hidden; from 10 to 99 only Digit0 is hidden.
            this.Digit0.gameObject.SetActive(number >= 100);
            this.Digit1.gameObject.SetActive(number >= 10);

            this.Digit0.sprite = this.NumberImageList[wholeNumber / 100];
            // From 100 up, only the tens place is kept. Above 999, wholeNumber / 100 exceeds the
            // ten sprites.
            this.Digit1.sprite = this.NumberImageList[wholeNumber < 100 ? wholeNumber / 10 : wholeNumber / 10 % 10];
            this.Digit2.sprite = this.NumberImageList[wholeNumber % 10];
            this.Digit3.sprite = this.NumberImageList[decimalNumber / 10];
            this.Digit4.sprite = this.NumberImageList[decimalNumber % 10];
        }

        /// <summary>
        /// Star2 hides Star3 and Star1 hides Star2; any other star value sets no trigger, and this
        /// method never triggers Star1's animator.
        /// </summary>
        private void RenderStar()
        {
            if (this.currentStar == StarType.Star2)
            {
                this.Star3.SetTrigger("Hide");
            }
            if (this.currentStar == StarType.Star1)
            {
                this.Star2.SetTrigger("Hide");
            }
        }
    }
}
