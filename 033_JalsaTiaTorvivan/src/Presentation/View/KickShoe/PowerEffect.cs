/*
 * Plays the power animations for the kick scene as the presenter's power value grows, and hides
 * its GameObject when the angle-set timeline stops. Start polls GetPower with
 * ObserveEveryValueChanged and shares that one stream. It hangs three one-shot subscriptions on
 * it, at 10, 20 and 30. Each sets its Animator trigger the first time the value reaches its
 * threshold, then completes.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    /// <summary>
    /// [View] パワーエフェクト
    /// </summary>
    public class PowerEffect : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// 各パワーのトリガー
        /// </summary>
        [SerializeField]
        private Animator _animator;

        private const string Power1Trigger = "Power1";
        private const string Power2Trigger = "Power2";
        private const string Power3Trigger = "Power3";

        private const int Power1Value = 10;
        private const int Power2Value = 20;
        private const int Power3Value = 30;

        /// <summary>
        /// 生成時に一度だけ呼ばれるメソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // Share lets the three threshold subscriptions below read one polled stream, rather
            // than each setting up its own poll of GetPower.
            var powerObservable = this.ObserveEveryValueChanged(_ => this.GetPresenter().GetPower())
                .Share();

            // 所定のパワーを超えた時点で各パワーオブジェクトを起動する
            powerObservable
                .Where(p => p >= Power1Value)
                .Take(1)
                .Subscribe(_ => _animator.SetTrigger(Power1Trigger))
                .AddTo(this);

            // If power jumps from 5 to 25 in one change, the 10 and 20 filters both pass that same
            // value, so Power1 and Power2 are set in the same frame.
            powerObservable
                .Where(p => p >= Power2Value)
                .Take(1)
                .Subscribe(_ => _animator.SetTrigger(Power2Trigger))
                .AddTo(this);

            powerObservable
                .Where(p => p >= Power3Value)
                .Take(1)
                .Subscribe(_ => _animator.SetTrigger(Power3Trigger))
                .AddTo(this);

            // タイムライン停止時にゲームオブジェクトを非アクティブにする
            this.GetPresenter().GetPlayableDirector(TimelineName.KickShoe.AngleSet)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => gameObject.SetActive(false))
                .AddTo(this);
        }
    }
}
