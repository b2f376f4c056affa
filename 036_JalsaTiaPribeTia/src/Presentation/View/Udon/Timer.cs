/*
 * Draws the remaining time as two digit sprites and highlights a red frame near the end. Start
 * subscribes to the timer presenter's remaining time to redraw the digits. It shows and animates
 * the red frame the first time the value is 30 or less, and hides the frame when the timer
 * finishes.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timer.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    /// <summary>
    /// うどん作製タイマー
    /// </summary>
    public class Timer : UIBehaviour, IView
    {

        // 数字画像リスト
        [SerializeField]
        List<Sprite> numberImageList;
        // 1位に表示する数字の画像
        [SerializeField]
        Image digit1;
        // 2位に表示する数字の画像
        [SerializeField]
        Image digit2;
        // タイマー赤枠フレーム
        [SerializeField]
        Image frameRed;

        // 数字画像リスト
        List<Sprite> NumberImageList => numberImageList;
        // 1位に表示する数字の画像
        Image Digit1 => digit1;
        // 2位に表示する数字の画像
        Image Digit2 => digit2;
        // タイマー赤枠フレーム
        Image FrameRed => frameRed;

        protected override void Start()
        {
            // 有効無効の切り替えイベントを登録
            this.RegisterEventActivationHandler(true);
            var presenter = this.GetPresenter<ITimerPresenter>();
            FrameRed.enabled = false;
            presenter.GetRemainTimeAsObservable().Subscribe(time =>
                {
                    // The int cast drops the fraction, so 12.7 seconds shows as 12.
                    TimerRender((int)time);
                })
                .AddTo(this);
            // Because of Take(1), the frame animation starts only once; later values at or below
            // 30 do not trigger it again.
            presenter.GetRemainTimeAsObservable().Where(time => time <= 30).Take(1).Subscribe(time =>
            {
                FrameRender();
            })
                .AddTo(this);
            presenter.GetTimerFinishedObservable().Take(1).Subscribe(_ =>
            {
                FrameRed.enabled = false;
            })
                .AddTo(this);
        }
        /// <summary>
        /// タイマー画像更新
        /// </summary>
        private void TimerRender(int remainTime)
        {
            // The tens digit is hidden below 10. For example, 37 uses sprites 7 and 3, while 5
            // shows only sprite 5. Sprites are picked by digit value, so the list is expected in
            // 0–9 order and times up to 99.
            Digit2.gameObject.SetActive((remainTime >= 10));
            Digit1.sprite = NumberImageList[remainTime % 10];
            Digit2.sprite = NumberImageList[remainTime / 10];
        }

        /// <summary>
        /// アニメーションを表示する
        /// </summary>
        private void FrameRender()
        {
            FrameRed.enabled = true;
            // Fires the "show" trigger on an Animator that must sit on the same object as the red
            // frame image.
            FrameRed.GetComponent<Animator>()
                .SetTrigger("show");
        }
    }
}
