/*
 * Controls whether a drop area receives UI raycasts, driven by presenter events. The area starts
 * off, turns on when the presenter reports the enable food type ready, and turns off again when a
 * food of the disable type is dropped. The two types are independent inspector fields.
 */
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Obdara.Presentation.View.CommonBento
{
    /// <summary>
    /// 食材ドロップエリアに関するコンポーネントの共通処理
    /// </summary>
    /// <remarks>
    /// ・対象の食材が準備できた食材エリアはタップ・ドロップ可能にします。
    /// ・対象外の食材がドロップされた食材エリアはタップ・ドロップ不可能にします。
    /// </remarks>
    [RequireComponent(typeof(Image))]
    public abstract class BaseFoodDropArea<TFoodType> : UIBehaviour, IView where TFoodType : struct
    {
        #region Inspector Field

        /// <summary>
        /// Ready events for this type make the area a raycast target.
        /// </summary>
        [SerializeField]
        private TFoodType enableFoodType;

        /// <summary>
        /// Drop events for this type remove the raycast target. If it equals enableFoodType, the
        /// area is open only between that food's ready event and its drop.
        /// </summary>
        [SerializeField]
        private TFoodType disableFoodType;

        #endregion

        #region Property

        private TFoodType EnableFoodType => this.enableFoodType;
        private TFoodType DisableFoodType => this.disableFoodType;

        #endregion

        protected override void Start()
        {
            base.Start();

            // エリアをタップ不可能にする
            this.GetComponent<Image>().raycastTarget = false;

            // 対象のエリアがタップ可能になる時の
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnReadyFoodAsObservable()
                .Where(foodType => foodType.Equals(this.EnableFoodType))
                .Subscribe(_ =>
                {
                    // タップ可能にする
                    this.GetComponent<Image>().raycastTarget = true;
                }).AddTo(this);

            // 対象のエリアにドロップした時の
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType.Equals(this.DisableFoodType))
                .Subscribe(_ =>
                {
                    // 基本操作可能なエリアのタップは不可にする
                    this.GetComponent<Image>().raycastTarget = false;
                }).AddTo(this);
        }
    }
}
