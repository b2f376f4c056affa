/*
 * Shows the presenter's point value with up to three digit views and plays a voice clip as points
 * cross multiples of VoiceThreshold. Two subscriptions share the same point stream: one passes
 * every value to Render, and the other plays a random clip from PointVoices.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using ExtraLinq;
using UniRx;
using CAFU.Point.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.Common {
    /// <summary>
    /// ポイント / Point
    /// </summary>
    public class Point : UIBehaviour,
            IView {
        /// <summary>
        /// 数字 / Number
        /// </summary>
        [SerializeField]
        List<JalsaTia.Norterel.Presentation.View.Common.Number> Digits;

        /// <summary>
        /// 音声再生の閾値 / Threshold for playing a voice
        /// </summary>
        [SerializeField]
        int VoiceThreshold;

        /// <summary>
        /// ポイント音声 / Point Voice
        /// </summary>
        [SerializeField]
        List<AudioClip> PointVoices = new List<AudioClip>();

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // ポイントの描画 / Render points
            this.GetPresenter<IPointPresenter>()
                .GetPointAsObservable()
                .Subscribe(
                    Render
                )
                .AddTo(this);

            // Counts the voices played so far and is kept in the closure; a voice plays when x /
            // VoiceThreshold exceeds it. With a threshold of 10, points 5, 12 and 25 play on 12 (1
            // > 0) and on 25 (2 > 1), and the count grows by one per voice.
            var voiceCount = 0;
            // The first filter keeps the integer division from running with a zero threshold or an
            // empty clip list.
            this.GetPresenter<IPointPresenter>()
                .GetPointAsObservable()
                .Where(
                    _ => PointVoices.Count > 0 && VoiceThreshold > 0
                )
                .Where(
                    x => x > 0
                )
                .Where(
                    x => x / VoiceThreshold > voiceCount
                )
                .Subscribe(
                    x => {
                        // AudioSource / オーディオソース
                        var audioSource = GetComponent<AudioSource>();
                        audioSource.clip = PointVoices.Random();
                        audioSource.Play();
                        voiceCount++;
                    }
                )
                .AddTo(this);
        }

        /// <summary>
        /// 描画 / Render
        /// </summary>
        protected void Render(int point) {
            // 文字列に変換し、リスト化して逆順にして描画
            var pointData = point
                .ToString("000")
                .Select(
                    x => System.Int32.Parse(x.ToString())
                )
                .ToList();
            // Zero-padding and then reversing puts the ones digit at index 0, so 7 becomes "007"
            // and then 7, 0, 0. For 1234 the list is 4, 3, 2, 1, and only the first three are
            // drawn.
            pointData.Reverse();

            // Below 10 the higher digits are hidden instead of showing leading zeros.
            if(point < 10) {
                // 一の位だけ表示
                Digits[0].Render(pointData[0]);
                Digits[1].Disable();
                Digits[2].Disable();
                return;
            }
            if(point < 100) {
                // 一の位、十の位
                Digits[0].Render(pointData[0]);
                Digits[1].Render(pointData[1]);
                Digits[2].Disable();
                return;
            }
            // 百の位まで描画
            Digits[0].Render(pointData[0]);
            Digits[1].Render(pointData[1]);
            Digits[2].Render(pointData[2]);
        }
    }
}
