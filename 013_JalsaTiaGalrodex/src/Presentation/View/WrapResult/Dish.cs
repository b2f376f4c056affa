/*
 * Shows one selectable dish on the result screen. Start picks the dish model by the serialized
 * index, shows its sprite at native size, and loads the wrapped image for that dish's type. The
 * first pointer down only logs a tap, plays the "Wrap" animation and reports the index to the
 * presenter, so each dish can be chosen once.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;

namespace JalsaTia.Galrodex.Presentation.View.WrapResult
{
    [RequireComponent(typeof(Animator))]

    public class Dish : UIBehaviour, IView
    {
        [SerializeField] private Image dishImage = null;
        /// <summary>
        /// A zero-based position used both to look up the dish model and, plus one, in the tap
        /// event label.
        /// </summary>
        [SerializeField] private int index = 0;
        // リソースから参照するセット
        [SerializeField] private Image wrappedImage;

        public Image DishImage => dishImage;
        public int Index => index;
        
        public Image WrappedImage => wrappedImage;

        private Animator Animator { get; set; }

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(false); // オブジェクトがアクティブになっても、イベントを発火させない

            Animator = GetComponent<Animator>();

            var dishModel = this.GetPresenter().GetDishModel(Index);
            // idで参照する画像
            DishImage.sprite = dishModel.Sprite;
            DishImage.SetNativeSize();
            
            // typeから画像を参照
            WrappedImage.sprite = this.GetPresenter().GetWrappedImageModel(dishModel.DishType).Image;

            this.OnPointerDownAsObservable()
                .First()
                .Subscribe(_ => {
                    
                    // The label is one-based, for example index 0 logs "wrap_dish_1".
                    FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventTap("wrap_result", "wrap_dish_" + (index + 1));
                    
                    // 包む位置に持っていくアニメーションを動かす
                    Animator.SetTrigger("Wrap");
                    
                    // 結果のプレゼンターに、この皿が選ばれたことを伝達
                    this.GetPresenter().OnTapDish(Index);
                })
                .AddTo(this);
        }
    }
}
