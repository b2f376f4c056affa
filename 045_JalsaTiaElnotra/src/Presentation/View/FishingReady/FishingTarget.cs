/*
 * Sets up one target card on the fishing-ready screen from an injected model. Inject must run
 * before Start. Start places the card using the POSITIONS table and sets the name plate and fish
 * sprites at native size. It then binds this object's Animator to the ThemeShow track for its
 * index in the Show_ShowScene timeline asset. POSITIONS puts First, Second and Third at x -450, 0
 * and 450, 450 units apart and centred on the middle card.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.FishingReady {
    /// ----
    /// <summary>
    /// 釣りターゲット
    /// </summary>
    /// ----
    public class FishingTarget : MonoBehaviour, IInjectableView<ITargetFishModel> {

        // 変数
        public static readonly Dictionary<TargetFishIndex, Vector2Int> POSITIONS = new Dictionary<TargetFishIndex, Vector2Int>() {
            { TargetFishIndex.First, new Vector2Int( -450, 0 ) },
            { TargetFishIndex.Second, new Vector2Int( 0, 0 ) },
            { TargetFishIndex.Third, new Vector2Int( 450, 0 ) },
        };

        [SerializeField]
        private Image namePlatePlateImage;
        [SerializeField]
        private Image fishImage;

        // プロパティ
        private Image NamePlateImage {
            get { return namePlatePlateImage; }
        }
        private Image FishImage {
            get { return fishImage; }
        }
        /// <summary>
        /// Set only by Inject and read in Start, so Inject has to come first; the animation track
        /// name uses the index's integer value, so an index whose value is 1 binds to ThemeShow1.
        /// </summary>
        private ITargetFishModel TargetFishModel { get; set; }

        // イベント・デリゲード

        // public・protectedメソッド
        public void Inject(ITargetFishModel model) {
            // An index with no entry in POSITIONS makes the lookup in Start throw
            // KeyNotFoundException, so every index in use needs an entry there.
            TargetFishModel = model;
        }

        // private・protectedメソッド
        public void Start() {

            // 釣りターゲットの表示位置を設定する
            GetComponent<RectTransform>().anchoredPosition = POSITIONS[TargetFishModel.TargetFishIndex];

            // 釣りターゲットのネームプレート画像を設定する
            NamePlateImage.sprite = TargetFishModel.FishNamePlateImage;

            // 画像の解像度が低くなっているので、解像度が上がっても良いようにネイティブサイズで表示する
            NamePlateImage.SetNativeSize();

            // 釣りターゲットの魚画像を設定する
            FishImage.sprite = TargetFishModel.FishImage;

            // 画像の解像度が低くなっているので、解像度が上がっても良いようにネイティブサイズで表示する
            FishImage.SetNativeSize();

            // 出現アニメーションを開始する
            this.GetPresenter().SetGenericBindingByPlayableAssetName(
                TimelineName.FishingReady.Show_ShowScene,
                $"ThemeShow{(int) TargetFishModel.TargetFishIndex}",
                GetComponent<Animator>());
        }
    }
}
