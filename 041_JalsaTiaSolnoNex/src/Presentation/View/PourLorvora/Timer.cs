/*
 * Shows the presenter's per-second count as one or two digit sprites, capped at 99. Start
 * subscribes Render to that stream for the lifetime of this object. Render picks each digit's
 * sprite from the list by its value and hides the tens digit below 10.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine.UI;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// タイマーのビュー
    /// </summary>
    //====================================================================================================
    public class Timer: MonoBehaviour, IView
    {
        #region // SERIALIZE FIELDS 

        // 数値配列
        [SerializeField] private List<Sprite> numberImageList;
        // 1の位
        [SerializeField] private Image digit1;
        // 10の位
        [SerializeField] private Image digit2;

        #endregion

        #region // CONSTANTS 

        // 数値の最大値
        private const int MAXIMUM_NUMBER = 99;

        #endregion

        #region // PROPERTIES

        /// <summary>
        /// The list is indexed by digit value, so it needs ten sprites with entry i showing digit
        /// i. For example, 47 uses entry 7 for the ones digit and entry 4 for the tens; 150 is
        /// capped to 99.
        /// </summary>
        private List<Sprite> NumberImageList => numberImageList;
        private Image Digit1 => digit1;
        /// <summary>
        /// For values below 10 the tens image still gets entry 0, but it is hidden, so only the
        /// ones digit shows.
        /// </summary>
        private Image Digit2 => digit2;

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        void Start()
        {
            // タイマーの表示更新を監視するストリーム
            this.GetPresenter()
                .OnSecondProgressAsObservable()
                .Subscribe(Render)
                .AddTo(this);
        }

        #endregion

        #region // METHODS

        // タイマーの表示更新
        private void Render(int number)
        {
            // 数値の最大値を調整
            number = Math.Min(number, MAXIMUM_NUMBER);

            // 10の位の桁が0かを判定し問題なければ10の位を表示する
            Digit2.gameObject.SetActive((number >= 10));

            // 1の位
            Digit1.sprite = NumberImageList[number % 10];

            // 10の位
            Digit2.sprite = NumberImageList[number / 10];


        }

        #endregion
    }
}
