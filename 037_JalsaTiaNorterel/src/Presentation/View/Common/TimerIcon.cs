using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine.UI;
using CAFU.Timer.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.Common {
    /// <summary>
    /// タイマーのアイコン / Timer icon
    /// </summary>
    public class TimerIcon : UIBehaviour,
            IView {
        /// <summary>
        /// 流動領域のトランスフォーム / Transform of flow region
        /// </summary>
        [SerializeField]
        RectTransform FillTransform;

        /// <summary>
        /// 開始位置 / Start position
        /// </summary>
        Vector2 StartPosition;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // 前処理 / Preprocess
            var presenter = this.GetPresenter<ITimerPresenter>();
            // Saves the starting local position so that every Render offsets from a fixed base
            // instead of adding up moves.
            StartPosition = transform.localPosition;

            presenter
                .GetRemainTimeAsObservable()
                .Subscribe(
                    time => {
                        // The finish time is read on each update, so a change to the finish time
                        // takes effect at the next tick.
                        Render(time, presenter.GetCurrentFinishTime());
                    }
                )
                .AddTo(this);
        }

        /// <summary>
        /// 描画 / Render
        /// </summary>
        /// <param name="time">現在の時間 / Current time</param>
        /// <param name="finishTime">終了時間 / End time</param>
        private void Render(float time, float finishTime) {
            // 明示的に指定された終了時間を元に、現在の残り時間から適切な位置まで移動させる
            var rate = finishTime > 0 ? time / finishTime : 1.0f;
            // Moves the icon down by the part of the gauge already used up. With a height of 200
            // and rate 0.25 it drops 150. A finish time of 0 or less gives rate 1, so the icon
            // stays where it started.
            transform.localPosition = (
                new Vector2(
                    StartPosition.x,
                    StartPosition.y - (
	                    FillTransform.sizeDelta.y - (
                            FillTransform.sizeDelta.y * rate
                        )
                    )
                )
            );
        }
    }
}
