/*
 * Slides the house area's RectTransform in two legs. At Start it eases from StartPosition to
 * EndPosition over trackDurationMoveToSet1, then hands over to Truck.MoveToPosition through the
 * tween's callback argument. When the presenter reports that half the houses of a set are correct,
 * it runs a linear tween back from EndPosition toward StartPosition. Only after that does it start
 * listening for the common dialog scene, which pauses the second leg on load and resumes it on
 * unload. MoveDisposable, RateInstance, endPosition and trackDurationMoveToSet2 are the state
 * shared by the tween, the pause and the resume.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     家エリアのtransformを制御するビュー
    /// </summary>
    public class HouseAreaTrack : MonoBehaviour, IView
    {
        /// <summary>
        ///     移動制御に用いる開始座標
        /// </summary>
        [SerializeField]
        private Vector2 startPosition;

        /// <summary>
        ///     移動制御に用いる終了座標
        /// </summary>
        [SerializeField]
        private Vector2 endPosition;

        /// <summary>
        ///     移動制御に用いる処理の所要時間
        /// </summary>
        [Range(3f, 5f), SerializeField]
        private float trackDurationMoveToSet1;
        
        /// <summary>
        ///     移動制御に用いる処理の所要時間
        /// </summary>
        [Range(3f, 5f), SerializeField]
        private float trackDurationMoveToSet2;

        /// <summary>
        /// Truck started by the first leg's callback; if it is unassigned, that callback throws
        /// NullReferenceException.
        /// </summary>
        [SerializeField]
        private Truck truck;

        /// <summary>
        ///     自身のRectTransform
        /// </summary>
        private RectTransform RectTransform { get; set; }
        
        /// <summary>
        ///     移動制御に用いる開始座標
        /// </summary>
        private Vector2 StartPosition => startPosition;
        
        /// <summary>
        ///     移動制御に用いる終了座標
        /// </summary>
        private Vector2 EndPosition => endPosition;

        /// <summary>
        ///     移動制御に用いる処理の所要時間
        /// </summary>
        private float TrackDurationMoveToSet1 => trackDurationMoveToSet1;
        
        /// <summary>
        ///     移動制御に用いる処理の所要時間
        /// </summary>
        private float TrackDurationMoveToSet2 => trackDurationMoveToSet2;

        /// <summary>
        /// Subscription of the current second-leg tween; StopMove disposes it to halt the movement.
        /// </summary>
        private System.IDisposable MoveDisposable { get; set; }
        
        private Truck Truck => truck;
        
        /// <summary>
        /// Latest rate (0 to 1) emitted by the second-leg tween, read by ResumeMove to know how
        /// much of the leg was already covered.
        /// </summary>
        private float RateInstance { get; set; }

        /// <summary>
        /// Caches the RectTransform so it is set before any tween writes anchoredPosition.
        /// </summary>
        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            // トラック移動完了
            // 家のエリア１set
            ObservableTween
                .Tween<float>(0f, 
                              1f, 
                              trackDurationMoveToSet1, 
                              ObservableTween.EaseType.InOutCubic,
                              ObservableTween.LoopType.None,
                              () => Truck.MoveToPosition()
                              )
                .Subscribe(rate => RectTransform.anchoredPosition = CalcPositionMoveToSet1(rate))
                .AddTo(this);

            // 家のエリアの家のCorrectが出した時
            this.GetPresenter()
                .OnCorrectHalfHousePerSetAsobservable()
                .Subscribe(_ =>
                {
                    // The second leg starts before the dialog handlers are registered, so opening
                    // the dialog during the first leg does not stop this view's movement.
                    MoveToShowSet2();
                    RegisterPauseDisposable();
                }).AddTo(this);
        }

        private void MoveToShowSet2()
        {
           MoveDisposable = ObservableTween.Tween<float>(0f, 
                1f, 
                TrackDurationMoveToSet2, 
                ObservableTween.EaseType.Linear)
            .Subscribe(rate => RectTransform.anchoredPosition = CalcPositionMoveToSet2(rate))
            .AddTo(this);
        }

        /// <summary>
        ///     移動制御に用いる位置座標を算出する
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private Vector2 CalcPositionMoveToSet1(float rate) =>
            StartPosition + ((EndPosition - StartPosition) * rate);
        
        /// <summary>
        ///     移動制御に用いる位置座標を算出する
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private Vector2 CalcPositionMoveToSet2(float rate)
        {
            // Stored on each emitted rate, so when the dialog opens it holds the rate reached at
            // that moment.
            RateInstance = rate;
            return EndPosition + ((StartPosition - EndPosition) * rate);
        }

        private void RegisterPauseDisposable()
        {
            this.GetPresenter()
                .OnLoadCommonDialogSceneAsObservable()
                .Subscribe(_ => StopMove())
                .AddTo(this);
            
            this.GetPresenter()
                .OnUnloadCommonDialogSceneAsObservable()
                .Subscribe(_ => ResumeMove())
                .AddTo(this);
        }
        
        private void StopMove()
        {
            MoveDisposable?.Dispose();
        }
        
        private void ResumeMove()
        {
            // Resuming restarts the leg from where it stopped. The current position becomes the
            // new interpolation start, and the duration shrinks by the fraction already done: a 4
            // s leg paused at rate 0.25 continues for 3 s. A second pause at rate 0.5 of that 3 s
            // leg leaves 1.5 s, because RateInstance is then relative to the shortened leg.
            endPosition = RectTransform.anchoredPosition;
            trackDurationMoveToSet2 -= RateInstance * trackDurationMoveToSet2;
            MoveToShowSet2();
        }
    }
}
