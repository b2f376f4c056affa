/*
 * Moves a food piece to the position where the presenter reports its matching food was dropped,
 * and leaves it there. Each instance is tagged by its serialized food type and ignores drops of
 * other types.
 */
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Obdara.Presentation.View.CommonBento
{
    /// <summary>
    /// 料理食材に関するコンポーネントの共通処理
    /// </summary>
    /// <remarks>
    /// ・料理食材を表示する。
    /// ・料理食材は選んだ食材アイコンのくっついてる座標へ移動して残ります。
    /// </remarks>
    public abstract class BaseFood<TFoodType> : UIBehaviour, IView where TFoodType : struct
    {
        #region Inspector Field

        [SerializeField]
        private TFoodType foodType;

        #endregion

        #region Property

        private TFoodType FoodType => this.foodType;

        #endregion

        protected override void Start()
        {
            base.Start();

            // The match is decided by Equals on the struct type; with no match, the piece never
            // moves from its scene position.
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType.Equals(this.FoodType))
                .Subscribe(foodModel => { this.transform.position = foodModel.DropPosition; }).AddTo(this);
        }
    }
}
