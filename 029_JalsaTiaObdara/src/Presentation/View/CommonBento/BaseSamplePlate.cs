/*
 * Plays the plate's Pump animation each time the presenter reports a food dropped outside any food
 * area.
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
    /// サンプル皿のコンポーネント
    /// </summary>
    /// <remarks>
    /// ・料理のサンプルが表示される皿
    /// </remarks>
    [RequireComponent(typeof(Animator))]
    public abstract class BaseSamplePlate<TFoodType> : UIBehaviour, IView where TFoodType : struct
    {
        private const string ANIMATION_TRIGGER_NAME_PUMP = "Pump";

        #region Variable Field

        private Animator animator;

        #endregion

        protected override void Awake()
        {
            // The Animator is cached in Awake so the handler subscribed in Start can use it;
            // RequireComponent guarantees it exists.
            this.animator = this.GetComponent<Animator>();
        }

        /// <summary>
        /// Drop-out events are not filtered by food type, so the plate reacts to a miss with any
        /// food.
        /// </summary>
        protected override void Start()
        {
            // ドロップアウトした時
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnDropOutOfFoodAreaAsObservable()
                .Subscribe(_ => { Animate(); }).AddTo(this);
        }

        private void Animate()
        {
            this.animator.SetTrigger(ANIMATION_TRIGGER_NAME_PUMP);
        }
    }
}
