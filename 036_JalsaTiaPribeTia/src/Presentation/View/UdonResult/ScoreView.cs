/*
 * Shows the udon score with two digit images, each picked from the number sprites by index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class ScoreView : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private Image digit1;
        [SerializeField]
        private Image digit2;
        [SerializeField]
        private Sprite[] numberImages;

        private Image Digit1
        {
            get { return this.digit1; }
        }

        private Image Digit2
        {
            get { return this.digit2; }
        }

        private Sprite[] NumberImages
        {
            get { return this.numberImages; }
        }

        protected override void Start()
        {
            var score = this.GetPresenter().ScoreUserCase.GetUdonScore();

            // The tens digit is hidden below 10. For a score of 47 the images are sprites 7 and 4;
            // for 5, only sprite 5 shows.
            this.Digit2.gameObject.SetActive(score >= 10);
            this.Digit1.sprite = numberImages[score % 10];
            this.Digit2.sprite = numberImages[score / 10];
        }
    }
}
