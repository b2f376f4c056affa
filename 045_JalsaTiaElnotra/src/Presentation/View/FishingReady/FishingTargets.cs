/*
 * Creates one FishingTarget card per target fish model at Start and adds each as a child of this
 * object's own transform. Each card's position comes from its own index, not from the order here.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.FishingReady {
    public class FishingTargets : MonoBehaviour, IView {

        // 変数
        [SerializeField]
        private GameObject prefabFishingTarget;

        // プロパティ
        private GameObject PrefabFishingTarget {
            get { return prefabFishingTarget; }
        }

        // public・protectedメソッド

        // private・protectedメソッド
        /// <summary>
        /// 最初の1フレームだけ呼ばれる処理
        /// </summary>
        private void Start() {
            // An empty list adds no cards.
            foreach (ITargetFishModel targetFishModel in this.GetPresenter().GetTargetFishModelList()) {
                CAFU.Core.Presentation.View.ViewExtension.AddChildView(
                    transform,
                    PrefabFishingTarget,
                    targetFishModel);
            }
        }
    }
}
