/*
 * Moves the ziploc sideways toward the held pointer inside a movable area while play is active,
 * and plays the Correct or Incorrect animator trigger when the presenter reports a picked item.
 * Control starts when the start sequence ends or the timer resumes, and stops when the finish
 * begins or the timer pauses. Each start replaces controlZiplocStream with a new per-frame
 * subscription.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using System;
using UniRx.Triggers;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// Ziplocのコンポーネント
    /// </summary>
    public class Ziploc : MonoBehaviour, IView
    {
        /// <summary>
        /// 動ける範囲のトランスフォーム
        /// </summary>
        [SerializeField]
        RectTransform movableAreaRectTrans;

        /// <summary>
        /// アイテムの親
        /// </summary>
        [SerializeField]
        Transform itemContainerTrans;
        public Transform ItemContainerTrans { get { return itemContainerTrans; } }

        RectTransform RectTrans { get; set; }

        [SerializeField]
        Animator ziplocAnimator;

        /// <summary>
        /// Holds the current per-frame input subscription; it is null until control first starts.
        /// </summary>
        IDisposable controlZiplocStream;

        void Start()
        {
            RectTrans = GetComponent<RectTransform>();

            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ =>
                {
                    StartControlZiploc();
                }).AddTo(this);

            this.GetPresenter()
                .OnBeginFinishAsObservable()
                .Subscribe(_ =>
                {
                    StopControlZiploc();
                }).AddTo(this);

            // 正解を取ったとき
            this.GetPresenter()
                .OnGotCorrectItemAsObservable()
                .Subscribe(_ =>
                {
                    ziplocAnimator.SetTrigger("Correct");
            }).AddTo(this);

            // 不正解を取ったとき
            this.GetPresenter()
                .OnGotIncorrectItemAsObservable()
                .Subscribe(_ =>
                {
                    ziplocAnimator.SetTrigger("Incorrect");
                }).AddTo(this);

            // 一時停止したとき
            this.GetPresenter()
                .OnTimerPauseAsObservable()
                .Subscribe(_ =>
                {
                    StopControlZiploc();
                }).AddTo(this);

            // 再開したとき
            this.GetPresenter()
                .OnTimerResumeAsObservable()
                .Subscribe(_ =>
                {
                    StartControlZiploc();
                }).AddTo(this);
        }

        void StartControlZiploc()
        {
            // Runs every frame while the time scale is above 0 and the left mouse button is held.
            controlZiplocStream = this
            .UpdateAsObservable()
            .Where(_ => Time.timeScale > 0f)
            .Where(_ => Input.GetMouseButton(0))
            .Select(_ => Input.mousePosition)
            .Subscribe(pos =>
            {
                UpdatePosition(pos);
            }).AddTo(this);
        }

        void StopControlZiploc()
        {
            // Guards against a stop that comes before any start, such as a pause before the game
            // begins.
            if (controlZiplocStream == null) return;
            controlZiplocStream.Dispose();
        }

        void UpdatePosition(Vector3 pos)
        {
            Vector2 localPos;
            // Skips the frame when the screen point cannot be mapped into the movable area's
            // plane.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(movableAreaRectTrans, pos, Camera.main, out localPos))
            {
                // Clamps x so the ziploc's full width stays inside the area: an area from -400 to
                // 400 with a width of 200 allows centres from -300 to 300.
                var halfWidthRectTrans = RectTrans.sizeDelta.x / 2;
                localPos.x = localPos.x < movableAreaRectTrans.rect.xMin + halfWidthRectTrans ? movableAreaRectTrans.rect.xMin + halfWidthRectTrans : localPos.x;
                localPos.x = localPos.x > movableAreaRectTrans.rect.xMax - halfWidthRectTrans ? movableAreaRectTrans.rect.xMax - halfWidthRectTrans : localPos.x;

                var oldPos = new Vector2(RectTrans.localPosition.x, RectTrans.localPosition.y);
                // Moves 20% of the way to the target each frame to smooth the motion; from x 0
                // toward 300, the first frame lands at 60. The y value stays where it is.
                RectTrans.localPosition = Vector2.Lerp(oldPos, new Vector2(localPos.x, oldPos.y), 0.2f);
            }
        }
    }
}
