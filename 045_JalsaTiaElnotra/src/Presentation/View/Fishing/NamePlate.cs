/*
 * Shows the name plate sprite whenever the presenter announces one, swapping the Image's sprite
 * and resizing it to the sprite's native size; AddTo ties the subscription to this object's
 * lifetime.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Fishing {
    /// ----
    /// <summary>
    /// ネームプレート
    /// </summary>
    /// ----
    public class NamePlate : MonoBehaviour, IView {

        // 変数
        [SerializeField]
        private Image namePlateImage;

        // プロパティ
        public Image NamePlateImage {
            get { return this.namePlateImage; }
        }

        // イベント・デリゲード

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {
            // ネームプレートを表示することが通知されたとき
            this.GetPresenter().OnShowNamePlateAsObservable()
                .Subscribe(sprite => {
                    // Each notice replaces the previous sprite, so only the latest one stays on
                    // screen.
                    NamePlateImage.sprite = sprite;

                    // Unity上の解像度が低くなっており、解像度が上がると画面崩れしてしまうので、ネイティブサイズを表示する
                    NamePlateImage.SetNativeSize();
                })
                .AddTo(this);
        }
    }
}
