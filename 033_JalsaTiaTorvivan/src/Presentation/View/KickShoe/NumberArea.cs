/*
 * Shows a player's displayed distance as digit sprites with two decimal places. The distance is
 * scaled to hundredths, rounded and padded to one digit per image. It is then drawn least
 * significant digit first into two parallel image lists, foreground and background. Leading zero
 * positions above the units digit are hidden.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class NumberArea : UIBehaviour, IView
    {
        [SerializeField] private List<Sprite> _numberImageList = default;
        [SerializeField] private List<Sprite> _numberBackgroundImageList = default;
        [SerializeField] private List<Image> _digits = default;
        [SerializeField] private List<Image> _digitsBackground = default;
        /// <summary>
        /// Selects whose distance this area shows, so one component serves either player.
        /// </summary>
        [SerializeField] private PlayerType _playerType = default;
        private const int DecimalPlacesNum = 2;

        protected override void Start()
        {
            base.Start();

            this.ObserveEveryValueChanged(_ => this.GetPresenter().GetDisplayDistance(_playerType))
                .Subscribe(d => Render(d))
                .AddTo(this);
        }

        private void Render(float distance)
        {
            // refrect decimal places
            distance *= (float)Math.Pow(10, NumberArea.DecimalPlacesNum);
            distance = (float)Math.Round(distance, MidpointRounding.AwayFromZero);
            var format = new string('0', _digits.Count);
            // Zero-padded to the number of digit images, then reversed so index 0 is the
            // hundredths digit. For example, 12.3 becomes 1230, formatted for six digits as
            // "001230", giving [0,3,2,1,0,0].
            List<int> spriteIndice = distance.ToString(format).Select(c => Int32.Parse(c.ToString()))
                .Reverse()
                .ToList();

            int i = 0;
            _digits.ForEach(d =>
            {
                var index = spriteIndice[i];
                var sprite = _numberImageList[index];
                d.sprite = sprite;
                // Positions 0–2 are always shown. A higher position shows only if the value
                // reaches 10^i: with 1230, position 3 shows because 1230 ≥ 1000, but position 4 is
                // hidden.
                var isEnable = i <= DecimalPlacesNum || distance >= Math.Pow(10, i);
                d.gameObject.SetActive(isEnable);
                i++;
            });

            i = 0;
            // Uses the same digit indices and visibility rule as the foreground, so both lists
            // need the same count and matching sprite order.
            _digitsBackground.ForEach(d =>
            {
                var index = spriteIndice[i];
                var sprite = _numberBackgroundImageList[index];
                d.sprite = sprite;
                var isEnable = i <= DecimalPlacesNum || distance >= Math.Pow(10, i);
                d.gameObject.SetActive(isEnable);
                i++;
            });

        }
    }
}
