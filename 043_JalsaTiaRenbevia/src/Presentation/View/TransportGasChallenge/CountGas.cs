/*
 * Shows the correct-placement count as two digit images, updating on each count the presenter
 * emits.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    /// <summary>
    ///     ガスタンクのカウントを表示するビュー
    /// </summary>
    public class CountGas : MonoBehaviour, IView
    {
        /// <summary>
        /// Counts above 99 are displayed as 99.
        /// </summary>
        private const int MAXIMUM_NUMBER = 99;
        
        /// <summary>
        ///     数字の画像
        /// </summary>
        [SerializeField]
        private List<Sprite> numberImageList;

        [SerializeField]
        private Image digit1;
        
        [SerializeField]
        private Image digit2;
        
        /// <summary>
        ///     数字の画像
        /// </summary>
        private List<Sprite> NumberImageList => numberImageList;

        private Image Digit1 => digit1;

        private Image Digit2 => digit2;

        private void Start()
        {
            // 家を正しく置いた時
            this.GetPresenter()
                .CountHouseCorrectAsObservable()
                .Subscribe(Render)
                .AddTo(this);
        }

        /// <summary>
        ///     カウントを表示する。
        /// </summary>
        /// <param name="number"></param>
        private void Render(int number)
        {
            // A count of 7 shows 0 and 7 with Digit1 hidden; 42 shows 4 and 2; 150 is capped to
            // 99. Both indices stay within 0–9, so NumberImageList needs ten sprites, with sprite
            // d for digit d. A negative count would give a negative index.
            number = Math.Min(number, MAXIMUM_NUMBER);
            Digit1.gameObject.SetActive(number >= 10);
            Digit1.sprite = NumberImageList[number / 10];
            Digit2.sprite = NumberImageList[number % 10];
        }
    }
}
