/*
 * Moves the truck's RectTransform linearly from StartPosition to EndPosition over TrackDuration
 * when MoveToPosition is called. Through the tween's callback argument, it then asks the presenter
 * to start the tutorial. HouseAreaTrack calls MoveToPosition after its first leg.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     エリアを運ぶトラックのビュー
    /// </summary>
    public class Truck : MonoBehaviour, IView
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
        ///     自身のRectTransform
        /// </summary>
        private RectTransform RectTransform { get; set; }
        
        /// <summary>
        ///     移動制御に用いる処理の所要時間
        /// </summary>
        [SerializeField]
        private float trackDuration;
        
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
        private float TrackDuration => trackDuration;
        
        /// <summary>
        /// RectTransform stays null until this runs, so MoveToPosition depends on Awake having been
        /// called first.
        /// </summary>
        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        /// <summary>
        /// CalcPosition interpolates linearly, so rate 0.5 puts the truck halfway between the two
        /// positions. AddTo ties each tween to this GameObject, and every call starts a new tween
        /// from StartPosition.
        /// </summary>
        public void MoveToPosition()
        {
            // トラック移動開始
            // 家のエリア左から右
            ObservableTween
                .Tween<float>(0f, 
                    1f, 
                    TrackDuration, 
                    ObservableTween.EaseType.Linear,
                    ObservableTween.LoopType.None,
                    () => this.GetPresenter().Tutorial()
                )
                .Subscribe(rate => RectTransform.anchoredPosition = CalcPosition(rate))
                .AddTo(this);
        }

        /// <summary>
        ///     移動制御に用いる位置座標を算出する
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private Vector2 CalcPosition(float rate) =>
            StartPosition + ((EndPosition - StartPosition) * rate);
    }
}
