/*
 * Places one catch-target fish in the fishing scene, shows its sprite, and plays a clear animation
 * when that fish is caught. Inject stores the model before Start reads it. Start then positions
 * the RectTransform by the target's index and sets the sprite at native size. It also subscribes
 * to correct-catch notices for this fish's FishType, and each notice binds this object's Animator
 * to the "Clear" track of the ShowCatch_ShowCatchFish timeline asset.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Fishing {
    /// ----
    /// <summary>
    /// 釣りターゲット
    /// </summary>
    /// ----
    public class FishingTarget : MonoBehaviour, IInjectableView<ITargetFishModel> {

        // 変数
        private const float POSITION_X_OFFSET = -200;
        private const float POSITION_X_THRESHOLD = 200;
        [SerializeField]
        private Image fishImage;

        // プロパティ
        private Image FishImage {
            get { return fishImage; }
        }
        private ITargetFishModel TargetFishModel { get; set; }

        // イベント・デリゲード

        // public・protectedメソッド
        public void Inject(ITargetFishModel model) {
            TargetFishModel = model;
        }

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {

            // X is -200 plus 200 times the index's integer value, so values 0, 1 and 2 give -200,
            // 0 and 200; Y stays 0.
            GetComponent<RectTransform>().anchoredPosition = new Vector2(
                POSITION_X_OFFSET + POSITION_X_THRESHOLD * (int) TargetFishModel.TargetFishIndex,
                0);

            // 釣りターゲットの魚画像を設定する
            FishImage.sprite = TargetFishModel.FishImage;
            FishImage.SetNativeSize();

            // 正解魚が釣れたとき
            this.GetPresenter().OnCaughtCorrectFishAsObservable(TargetFishModel.FishType)
                .Subscribe(_ => {

                    // 消されるアニメーションをする
                    this.GetPresenter().SetGenericBindingByPlayableAssetName(
                        TimelineName.Fishing.ShowCatch_ShowCatchFish,
                        "Clear",
                        GetComponent<Animator>());
                });
        }
    }
}
