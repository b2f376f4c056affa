/*
 * Shows or hides debug overlay images together. A static ReactiveProperty, Active, is shared by
 * every instance. A runtime-initialize hook polls F3 every frame and flips Active. On Start, each
 * instance moves its Image to the last sibling so it draws above its siblings, applies the current
 * value and subscribes to later changes. The subscription is tied to the Image's lifetime. The
 * first callback also reapplies the current value, since ReactiveProperty emits it on subscribe.
 */
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Attendant
{
    /// <summary>
    /// デバッグ可視化
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class DebugVisualization : UIBehaviour, IView
    {
        #region Properties
        /// <summary>
        /// 有効
        /// </summary>
        private static readonly ReactiveProperty<bool> Active = new ReactiveProperty<bool>();
        #endregion


        #region Functions
        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Initialize()
        {
            // GetKeyDown is true only on the frame the key is pressed, so holding F3 toggles once.
            // For example, Active false becomes true, and every subscribed instance enables its
            // Image on that frame.
            IDisposable buttonDownDisposable = Observable.EveryUpdate()
                                                         .Where(_ => Input.GetKeyDown(KeyCode.F3))
                                                         .Subscribe(_ => Active.Value = !Active.Value);

            // アプリケーションが終了された時
            MainThreadDispatcher.OnApplicationQuitAsObservable()
                                .Subscribe(_ =>
                                {
                                    // Disposing on application quit stops the per-frame polling
                                    // set up above.
                                    buttonDownDisposable.Dispose();
                                });
        }


        /// <summary>
        /// 開始処理を行う
        /// </summary>
        protected override void Start()
        {
            // 画像を取得する
            Image image = GetComponent<Image>();

            // 画像を取得できている場合
            if (image != null)
            {
                // 視覚化用オブジェクトをヒエラルキーの末尾に移動する
                image.transform.SetAsLastSibling();

                // アクティブのOnとOffの状態を適用する
                image.enabled = Active.Value;

                // アクティブの値を変えた時の処理を行う
                Active.AsObservable()
                      .Subscribe(value =>
                      {
                          // 視覚化用オブジェクトをヒエラルキーの末尾に移動する
                          image.transform.SetAsLastSibling();

                          // 画像のOn/Offを切り替える
                          image.enabled = value;
                      })
                      .AddTo(image);
            }
        }
        #endregion
    }
}
