/*
 * Shows one subject food on its plate in the store. At start, the serialized index fetches the
 * presenter's food model and sets the food sprite. If that food is already picked, it also fires
 * the Show animation trigger.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Store
{
    public class SubjectFoodPlate : UIBehaviour, IView
    {
        [SerializeField] private int index;
        private int Index => index;

        [SerializeField] private Image foodImage;
        private Image FoodImage => foodImage;

        [SerializeField] private Animator animator;
        private Animator Animator => animator;

        private IFoodModel Food { get; set; }

        protected override void Start()
        {
            base.Start();
            InitializeFood();
        }

        private void InitializeFood()
        {
            Food = this.GetPresenter().GetSubjectFoodModel(Index);
            FoodImage.sprite = Food.Image;

            // Unpicked foods get no trigger, which leaves the Animator in the state it starts in.
            if (this.GetPresenter().IsSubjectFoodPicked(index))
            {
                Animator.SetTrigger(AnimationParameterName.Store.Subject.Show.ToString());
            }
        }
    }
}
