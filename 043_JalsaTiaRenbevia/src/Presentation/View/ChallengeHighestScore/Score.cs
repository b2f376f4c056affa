/*
 * Draws the highest score as two digit sprites when the view starts. It gets the score through the
 * GetPresenter extension, caps it at 99, hides the tens digit for values under 10, and indexes the
 * serialized sprite list by each digit.
 */
namespace JalsaTia.Renbevia.Presentation.View.ChallengeHighestScore
{   
    using System; // mathクラスをインポートする為
    using System.Collections.Generic;
    using CAFU.Core.Presentation.View;
    using CAFU.Music.Presentation.Presenter;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using JalsaTia.Renbevia.Application.Enumerates;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using UniRx;
    using UniRx.Triggers;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.Advertise.Presentation.Presenter;

    public  class Score : MonoBehaviour, IView
    {
        /// <summary>
        /// The cap keeps the tens index within 0 to 9, so 150 is drawn as 99.
        /// </summary>
        const int MAXIMUM_NUMBER = 99;

        /// <summary>
        /// 表示する数字の画像のリスト
        /// 0～9の順でセットすること
        /// </summary>
        [SerializeField]
        List<Sprite> numberImageList;

        /// <summary>
        /// 1桁目の表示部
        /// </summary>
        [SerializeField]
        Image digit1;

        /// <summary>
        /// 2桁目の表示部
        /// </summary>
        [SerializeField]
        Image digit2;

        List<Sprite> NumberImageList => numberImageList;
        Image Digit1 => digit1;
        Image Digit2 => digit2;
        

        void Start()
        {
            Render(this.GetPresenter().GetHighestScore());
        }

        /// <summary>
        /// 数字を描画する
        /// </summary>
        /// <param name="number">描画ｓる数字</param>
        void Render(int number)
        {
            // 表示限界を超えていないかチェックして、超えている場合は限界値にする
            number = Math.Min(number, MAXIMUM_NUMBER);

            // 二桁の数字であれば最上位の桁を表示するように
            Digit1.gameObject.SetActive(number >= 10);

            // 92の場合、Digit1には9が表示され、Digit2には2が表示される
            Digit1.sprite = NumberImageList[number / 10];
            // Both lookups depend on numberImageList holding ten sprites in 0 to 9 order. For 7,
            // the tens index is 0, so Digit1 gets the zero sprite but is hidden, and Digit2 shows
            // 7.
            Digit2.sprite = NumberImageList[number % 10];
        }

    }
}
