/*
 * Moves one pooled cloud from right to left across its parent each time it is enabled, and returns
 * it to the pool once it leaves the left edge. Three pointer-downs play a Disappear animation and
 * also return it. The pool comes from the Clouds component on the parent, which supplies the
 * parent size and the preloading flag that picks the start position. Disabling the cloud disposes
 * the tap and movement streams.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class Cloud : UIBehaviour, IView
    {
        private IDisposable EasterEggStream { get; set; }

        private IDisposable MoveStream { get; set; }
        
        protected override void OnEnable()
        {
            base.OnEnable();

            // The parent must have a Clouds component whose CloudPool is already created, because
            // its size and flag are read here.
            var pool = transform.parent.GetComponent<Clouds>().CloudPool;
            var rect = GetComponent<RectTransform>();
            var simpleAnimation = GetComponent<SimpleAnimation>();
            
            // Disposes the previous registration first, so a cloud rented again does not collect a
            // second tap handler.
            EasterEggStream?.Dispose();
            EasterEggStream = 
                // イースターエッグの登録 
                this.OnPointerDownAsObservable()
                    .Buffer(3) // 3連続でタップした
                    .SelectMany(_ => simpleAnimation.PlayAsObservable("Disappear").Take(1))
                    .Subscribe(_ =>
                    {
                        pool.Return(this);
                    });

            // 初期化
            rect.anchoredPosition = new Vector2(
                x: pool.Preloading ? UnityEngine.Random.Range(-pool.ParentSize.x / 2, pool.ParentSize.x / 2) : pool.ParentSize.x / 2 + rect.sizeDelta.x / 2,
                y: UnityEngine.Random.Range(-pool.ParentSize.y / 2, pool.ParentSize.y / 2));
        
            // 登場アニメーションの後、移動処理開始
            simpleAnimation.PlayAsObservable("Appear")
                .Delay(TimeSpan.FromSeconds(UnityEngine.Random.Range(0.0f, 1.0f)))
                .Subscribe(_ =>
                {
                    // The Move animation starts only after Appear plus a random delay of 0 to 1
                    // second. The tween below starts at once.
                    simpleAnimation.Play("Move");
                })
                .AddTo(this);
            
            // 移動処理
            MoveStream =
                ObservableTween.Tween(rect.anchoredPosition.x,
                    rect.anchoredPosition.x - pool.ParentSize.x - rect.sizeDelta.x * 2, 
                    Application.Constant.CloudMoveDuration, 
                    ObservableTween.EaseType.Linear)
                    .Subscribe(x =>
                    {
                        // Only x is tweened; y keeps the random height chosen above. From 600, the
                        // target is 600 − 1000 − 2 × 200 = −800.
                        rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
                    });

            // 画面外まで移動したら削除
            this.ObserveEveryValueChanged(x => x.GetComponent<RectTransform>().anchoredPosition.x)
                .Where(x => x < -pool.ParentSize.x / 2 - rect.sizeDelta.x / 2)
                .TakeUntilDisable(this)
                .Take(1)
                .Subscribe(_ =>
                {
                    // Fires once x drops below −W/2 − w/2, which is −600 in the example above,
                    // before the tween ends at −800. TakeUntilDisable stops the watch if the cloud
                    // is disabled first.
                    pool.Return(this);
                });
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            
            EasterEggStream?.Dispose();
            // Disposing MoveStream stops the tween, so a returned cloud does not keep moving.
            MoveStream?.Dispose();
        }
    }
}
