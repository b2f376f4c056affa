/*
 * Draws the elapsed time as five digit images and reacts to drops in the star rating. Once the
 * start sequence ends, each rounded-time change is rendered as up to three integer digits and two
 * fractional digits. Separately, each rounded-time change asks the evaluation presenter for the
 * current star level. When that level differs from the last one seen, the view fires Hide triggers
 * on the star animators.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Application.DataStore;
using JalsaTia.Renbevia.Presentation.Presenter;
using System;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     経過時間と星の評価を表示するビュー
    /// </summary>
    public class Timer : MonoBehaviour, IView
    {
        /// <summary>
        /// Upper bound for the two fractional digits, so the rounded fraction never needs a third
        /// digit.
        /// </summary>
        private const int MAXIMUM_NUMBER = 99;

        /// <summary>
        ///     数字の画像
        /// </summary>
        [SerializeField]
        private List<Sprite> numberImageList;
        
        /// <summary>
        /// Digit0 to Digit4 show hundreds, tens, ones, tenths and hundredths.
        /// </summary>
        [SerializeField]
        private Image digit0;
        
        [SerializeField]
        private Image digit1;
        
        [SerializeField]
        private Image digit2;
        
        [SerializeField]
        private Image digit3;
        
        [SerializeField]
        private Image digit4;
        
        [SerializeField]
        private Animator Star1;
        
        [SerializeField]
        private Animator Star2;
        
        [SerializeField]
        private Animator Star3;
        
        /// <summary>
        ///     数字の画像
        /// </summary>
        private List<Sprite> NumberImageList => numberImageList;
        
        private Image Digit0 => digit0;

        private Image Digit1 => digit1;

        private Image Digit2 => digit2;

        private Image Digit3 => digit3;

        private Image Digit4 => digit4;

        /// <summary>
        /// Last star level rendered. It starts as default(StarType), so the first query that
        /// returns another value triggers RenderStar.
        /// </summary>
        private StarType currentStar;
        
        private void Start()
        {
            // Digits are drawn only after the start sequence ends, because Render is subscribed
            // from StartCountTime.
            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ => StartCountTime());
            
            this.GetPresenter()
                .OnRoundedTimeChangedAsObservable()
                .Subscribe(
                    x =>
                    {
                        // Queried on every rounded-time change, but RenderStar runs only when the
                        // level actually changes.
                        var sarType = this.GetPresenter<IEvaluationPresenter>().GetStar(SceneName.TransportGas);
                        if (sarType != currentStar)
                        {
                            currentStar = sarType;
                            RenderStar();
                        }
                    })
                .AddTo(this);
        }
        
        /// <summary>
        ///     タイムをカウント開始
        /// </summary>
        private void StartCountTime()
        {
            this.GetPresenter()
                .OnRoundedTimeChangedAsObservable()
                .Subscribe(Render);
        }
        
        /// <summary>
        ///     タイムを表示する。
        /// </summary>
        private void Render(float number)
        {
           // For 12.5, intNum is 12 and the fraction is 0.5, so decimalNumber is 50 and the digits
           // read 1, 2, 5, 0 with Digit0 hidden. For 123.25, all five digits are visible and read
           // 1, 2, 3, 2, 5.
           var intNum = (int) number;
           var decimalNumber = (int) (Math.Round(number - intNum, 2, MidpointRounding.AwayFromZero) * 100);
            // A fraction such as 0.996 rounds to 1.00, which gives 100; capping at 99 shows .99
            // instead of carrying into the integer digits.
            decimalNumber = Math.Min(decimalNumber, MAXIMUM_NUMBER);
            Digit0.gameObject.SetActive(number >= 100);
            Digit1.gameObject.SetActive(number >= 10);
            // For times of 100 or more, intNum / 100 must still be a valid index into
            // NumberImageList.
            Digit0.sprite = NumberImageList[intNum / 100];
            // Below 100 the tens digit is intNum / 10; from 100 up, % 10 strips the hundreds, so
            // 123 gives 2.
            Digit1.sprite = NumberImageList[intNum < 100 ? intNum / 10 : (intNum / 10) % 10];
            Digit2.sprite = NumberImageList[intNum % 10];
            Digit3.sprite = NumberImageList[decimalNumber / 10];
            Digit4.sprite = NumberImageList[decimalNumber % 10];
        }
        
        /// <summary>
        /// Each level hides one star only: Star2 hides Star3 and Star1 hides Star2, and other
        /// levels change nothing.
        /// </summary>
        private void RenderStar()
        {
            if (currentStar == StarType.Star2)
                Star3.SetTrigger("Hide");

            if (currentStar == StarType.Star1)
                Star2.SetTrigger("Hide");
        }
    }
}
