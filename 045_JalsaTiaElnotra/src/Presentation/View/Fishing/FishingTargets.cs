/*
 * Builds the row of fishing targets at Start. It asks the presenter for the target fish models
 * and, for each one, adds a child view made from the target prefab under the plate's transform,
 * passing that model along with it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Fishing {
    public class FishingTargets : MonoBehaviour, IView {

        // 変数
        [SerializeField]
        private GameObject gameObjectPlate;
        [SerializeField]
        private GameObject prefabFishingTarget;

        // プロパティ
        private GameObject GameObjectPlate {
            get { return gameObjectPlate; }
        }
        private GameObject PrefabFishingTarget {
            get { return prefabFishingTarget; }
        }

        // イベント・デリゲード

        // public・protectedメソッド

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {
            
            // 釣りターゲットを表示する
            this.GetPresenter().GetTargetFishModelList()
                .ForEach(targetFishModel => {
                    // The model goes in with the prefab so the created view can receive it; an
                    // empty list creates no targets.
                    CAFU.Core.Presentation.View.ViewExtension.AddChildView(
                        GameObjectPlate.transform,
                        PrefabFishingTarget,
                        targetFishModel);
                });
        }
    }
}
