/*
 * Shows one player's result distance as digit sprites, with one Image per place and two decimal
 * places. Start loads the presenter and passes the value for the serialized player type to Render.
 * Render scales, rounds and zero-pads it, gives each Image its digit sprite and hides unused
 * leading places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeResult
{
    /// <summary>
    /// [View] 数値表示
    /// </summary>
    public class NumberArea : UIBehaviour, IView
    {
        /// <summary>
        /// 数字の画像
        /// </summary>
        [SerializeField]
        private List<Sprite> _numberImageList = default;

        /// <summary>
        /// 桁数分のIamge
        /// </summary>
        [SerializeField]
        private List<Image> _digits = default;

        /// <summary>
        /// プレイヤータイプ
        /// </summary>
        [SerializeField]
        private JalsaTia.Torvivan.Domain.Enumerates.KickShoe.PlayerType _playerType = default;

        /// <summary>
        /// 表示する小数点以下の桁数
        /// </summary>
        private const int DecimalPlacesNum = 2;

        /// <summary>
        /// 生成時に一度だけ呼ばれるメソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();
            this.GetPresenter().Load();
            Render(this.GetPresenter().GetDisplayResult(_playerType));
        }

        /// <summary>
        /// 距離を桁ごとの数字画像で表示する
        /// </summary>
        private void Render(float distance)
        {
            //小数点以下も考慮して、DecimalPlacesNum桁分足してから、計算する
            distance = distance * (float)Math.Pow(10, DecimalPlacesNum);
            // Example with four Images: 7.5 scales to 750 and rounding leaves it unchanged. The
            // "0000" format gives "0750", which reverses to 0,5,7,0.
            distance = (float)Math.Round(distance, MidpointRounding.AwayFromZero);

            // _numberImageList is indexed by digit value, so it must hold sprites for 0 to 9 in
            // order. With more digits than Images, only the lowest places are shown.
            var spriteIndice = distance.ToString(new string('0', _digits.Count))
                .Select(c => int.Parse(c.ToString()))
                .Reverse() // スプライトのインデックスに落とすので、降順
                .ToList();

            int i = 0;
            _digits.ForEach(d =>
            {
                int index = spriteIndice[i];

                Sprite sprite = _numberImageList[index];
                d.sprite = sprite;

                //小数点以下と一の位は常に表示し、それより上の桁は値に届く桁のみ表示
                bool isShow = i <= DecimalPlacesNum || distance >= Math.Pow(10, i);
                // In the example, places 0 to 2 (hundredths to ones) always show. Place 3 needs
                // the scaled value to reach 1000, which 750 does not, so 7.50 is displayed.
                d.gameObject.SetActive(isShow);

                i++;
            });
        }
    }
}
