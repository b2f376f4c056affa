/*
 * Shows the stored highest score as up to two digit sprites, or hides itself on a first play.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.Menu
{
    public class HighestScore : MonoBehaviour, IView
    {
        private const int MAXIMUM_NUMBER = 99;

        [SerializeField] private List<Sprite> numberImageList;
        [SerializeField] private Image digit1;
        [SerializeField] private Image digit2;

        private List<Sprite> NumberImageList => numberImageList;
        private Image Digit1 => digit1;
        private Image Digit2 => digit2;

        private void Start()
        {
            CheckHighestScore();
        }

        private void CheckHighestScore()
        {
            if (this.GetPresenter().IsFirstPlay())
            {
                gameObject.SetActive(false);
            }
            else
            {
                Render(this.GetPresenter().GetHighestScore());
            }
        }

        /// <summary>
        /// Clamps to 99, then indexes NumberImageList by digit, so the list must hold the sprites
        /// for 0–9 in that order; for 7 the tens image is hidden and Digit2 shows entry 7, for 42
        /// entries 4 and 2 are used, and 150 renders as 99.
        /// </summary>
        private void Render(int number)
        {
            number = System.Math.Min(number, MAXIMUM_NUMBER);
            Digit1.gameObject.SetActive(number >= 10);
            Digit1.sprite = NumberImageList[number / 10];
            Digit2.sprite = NumberImageList[number % 10];
        }
    }
}
