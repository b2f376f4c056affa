/*
 * Places the wrap container horizontally to the left of the dish, at x = -dishWidth / 2 +
 * DistanceFromDish. For example, a width of 400 gives -300. Start uses the presenter's current
 * dish size, and each OnStartWrapIn event repeats the placement with the size it carries.
 */
using System;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Wrap
{
    public class WrapContainer : MonoBehaviour, IView
    {
        private const float DistanceFromDish = -100.0f;
        private RectTransform RectTrans { get; set; }

        private void Start()
        {
            RectTrans = GetComponent<RectTransform>();

            var pos = RectTrans.anchoredPosition;
            pos.x = -this.GetPresenter().GetCurrentDishSize().x / 2.0f + DistanceFromDish;
            
            RectTrans.anchoredPosition = pos;

            this.GetPresenter().OnStartWrapInAsObservable()
                .Subscribe(size => {
                    CloseToDish(size);
                })
                .AddTo(this);
        }

        private void CloseToDish(Vector2 size)
        {
            // A zero size is rejected with ArgumentException rather than moving the container.
            if (size == Vector2.zero)
                throw new ArgumentException("Dish size is zero. This Start() may be called before Dish.Start().");

            var pos = RectTrans.anchoredPosition;
            pos.x = -size.x / 2.0f + DistanceFromDish;

            RectTrans.anchoredPosition = pos;
        }
    }
}
