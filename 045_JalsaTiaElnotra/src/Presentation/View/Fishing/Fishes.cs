using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Fishing {
    /// ----
    /// <summary>
    /// 游ぐ魚達
    /// </summary>
    /// ----
    public class Fishes : MonoBehaviour, IView {

        // 変数
        private const float DELAY_SECONDS_SHOW_FISH = 5;

        // プロパティ

        // イベント・デリゲード

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {
            // 泳ぐ魚が追加されたとき
            this.GetPresenter().OnAddedSwimmingFishAsObservable()
                // 遅延させて魚を表示する
                .Delay(TimeSpan.FromSeconds(UnityEngine.Random.Range(0, DELAY_SECONDS_SHOW_FISH)))
                .Subscribe(fishModel => {
                    // 泳ぐ魚を表示する
                    CAFU.Core.Presentation.View.ViewExtension.AddChildView(
                        transform,
                        fishModel.FishPrefab,
                        fishModel);
                })
                .AddTo(this);

            // 来た魚を泳ぐ/泳がない魚に振り分ける
            this.GetPresenter().DeterminateSwimmingFishes();
        }
    }
}
