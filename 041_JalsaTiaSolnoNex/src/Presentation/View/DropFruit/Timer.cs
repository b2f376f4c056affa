/*
 * Shows the remaining seconds with two digit sprites, redrawn on each tick the presenter
 * publishes. Values are capped at 99.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Timer : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        #region const

        private const int MAXIMUM_NUMBER = 99;

        #endregion

        #region inspector

        [SerializeField] private List<Sprite> numberImageList;
        [SerializeField] private Image digit1;
        [SerializeField] private Image digit2;

        #endregion

        #region property

        private List<Sprite> NumberImageList => numberImageList;
        private Image Digit1 => digit1;
        private Image Digit2 => digit2;

        #endregion

        #region public,protected and private methods

        private void Start()
        {
            this.GetPresenter()
                .OnSecondProgressAsObservable()
                .Subscribe(Render)
                .AddTo(this);
        }

        /// <summary>
        /// Example: 47 gives digit1 sprite 7 and digit2 sprite 4, and 5 hides digit2 while still
        /// assigning it sprite 0. The capped range 0–99 needs at least ten sprites, indices 0 to 9.
        /// </summary>
        private void Render(int number)
        {
            number = Math.Min(number, MAXIMUM_NUMBER);

            Digit2.gameObject.SetActive(number >= 10);
            Digit1.sprite = NumberImageList[number % 10];
            Digit2.sprite = NumberImageList[number / 10];
        }

        #endregion
    }
}
