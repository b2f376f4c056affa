/*
 * Shows the negi score as up to three digit sprites picked from a list indexed by digit value.
 * Start reads the score once and sets the layout spacing by whether the score has three digits. It
 * hides the tens and hundreds images when those places would be leading zeros, then sets each
 * image's sprite from its digit.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// スコアビュー
    /// </summary>
    public class ScoreView : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        /// <summary>
        /// 数字画像
        /// </summary>
        [SerializeField] private List<Sprite> numberImageList;

        /// <summary>
        /// 1の位
        /// </summary>
        [SerializeField] private Image digit1;

        /// <summary>
        /// 10の位
        /// </summary>
        [SerializeField] private Image digit2;

        /// <summary>
        /// 100の位
        /// </summary>
        [SerializeField] private Image digit3;

        /// <summary>
        /// 横軸の行間
        /// </summary>
        [SerializeField] private HorizontalLayoutGroup layoutGroup;

        #region Properties
        private List<Sprite> NumberImageList => numberImageList;

        private Image Digit1 => digit1;

        private Image Digit2 => digit2;

        private Image Digit3 => digit3;

        private HorizontalLayoutGroup LayoutGroup => layoutGroup;
        #endregion

        protected override void Start()
        {
            var netiScore = this.GetPresenter().ScoreUserCase.GetNegiScore();
            // Three-digit scores use spacing -100; shorter scores pack tighter at -250.
            if (netiScore >= 100)
            {
                LayoutGroup.spacing = -100;
            }
            else
            {
                LayoutGroup.spacing = -250;
            }

            // For 7 only Digit1 shows; for 42, Digit2 and Digit1 show; for 135 all three show,
            // with sprites 1, 3 and 5.
            Digit3.gameObject.SetActive(netiScore >= 100);
            Digit2.gameObject.SetActive(netiScore >= 10);
            Digit1.sprite = NumberImageList[netiScore % 10];
            Digit2.sprite = NumberImageList[(netiScore % 100 / 10)];
            // Hidden digits still get a sprite. The hundreds index is score / 100, so with ten
            // sprites in the list the score is expected to stay below 1000.
            Digit3.sprite = NumberImageList[netiScore / 100];
        }
    }
}
