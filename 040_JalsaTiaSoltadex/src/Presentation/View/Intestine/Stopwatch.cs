/*
 * Shows the stopwatch time as one sprite per digit image. The first time value enables all digit
 * images. Each value is then floored to whole seconds, capped at 999, and drawn by Render.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Stopwatch.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace JalsaTia.Soltadex.Presentation.View.Intestine
{
    public class Stopwatch : MonoBehaviour, IView
    {
        [SerializeField]
        private List<Sprite> NumberImageList;

        [SerializeField]
        private List<Image> Digits;

        void Start()
        {
            this.GetPresenter<IStopwatchPresenter>().GetTimeAsObservable()
                .Take(1)
                .Subscribe(_ =>
                    {
                        foreach (var digit in Digits)
                        {
                            digit.enabled = true;
                        }
                    })
                .AddTo(this);

            this.GetPresenter<IStopwatchPresenter>().GetTimeAsObservable()
                .Select(Mathf.FloorToInt)
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(int elapsedSeconds)
        {
            if (elapsedSeconds >= 999)
            {
                elapsedSeconds = 999;
            }

            var zeroPaddingedText = new string('0', Digits.Count);
            // With three digits, the format "000" turns 7 into "007", giving indices [0,0,7],
            // which are reversed to [7,0,0] so that index 0 is the ones digit.
            var spriteIndice = elapsedSeconds.ToString(zeroPaddingedText)
                .Select(c =>
                    {
                        var str = c.ToString();

                        return int.Parse(str);
                    })
                .Reverse()
                .ToList();

            var i = 0;

            // NOTE: 画像の更新
            Digits.ForEach(d =>
                {
                    var spriteIndex = spriteIndice[i];
                    var sprite = NumberImageList[spriteIndex];
                    d.sprite = sprite;

                    // Leading zeros are hidden. For 42, digit 0 always shows, digit 1 shows
                    // because 42 >= 10, and digit 2 hides because 42 < 100.
                    var shouldActivate = (i == 0) || (elapsedSeconds >= Math.Pow(10, i));
                    d.gameObject.SetActive(shouldActivate);

                    i++;
                });
        }
    }
}
