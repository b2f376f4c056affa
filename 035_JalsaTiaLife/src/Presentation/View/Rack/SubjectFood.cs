/*
 * Shows one target food from the rack's subject list. It reads its model from the presenter by
 * index, shows its image, and sets the Show trigger at start if that subject is already picked.
 * One presenter stream reports correct drops into the basket to all subject items. Each item plays
 * Clear only when CorrectFoodName equals its own food's name.
 */
using JalsaTia.Life.Application;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ViewExtension = JalsaTia.Life.Presentation.View.Rack.ViewExtension;

namespace JalsaTia.Life.Presentation.View.Rack
{
    /// <summary>
    /// The Animator is fetched with GetComponent each time a trigger is set, and this attribute
    /// makes sure one is present.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class SubjectFood : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private int index;
        [SerializeField] private Image image;

        private int Index => index;
        private Image Image => image;

        private IFoodModel Food { get; set; }

        protected override void Start()
        {
            base.Start();
            InitializeFood();
            StartObservingOnDropFoodToBasketCorrectly();
        }


        private void InitializeFood()
        {
            Food = this.GetPresenter().GetSubjectFoodModel(Index);
            Image.sprite = Food.Image;

            if (this.GetPresenter().IsSubjectFoodPicked(index))
            {
                GetComponent<Animator>().SetTrigger(AnimationParameterName.Rack.Subject.Show.ToString());
            }
        }


        private void StartObservingOnDropFoodToBasketCorrectly()
        {
            this.GetPresenter()
                .OnDropFoodToBasketCorrectlyObservable().Where(_ => Food.Name.Equals(this.GetPresenter().CorrectFoodName))
                .Subscribe(_ => MarkChecked()).AddTo(this);
        }

        private void MarkChecked()
        {
            GetComponent<Animator>().SetTrigger(AnimationParameterName.Rack.Subject.Clear.ToString());
        }

        private void ClearAnimationFinished()
        {
            this.GetPresenter().SubjectClearAnimationFinished();
        }
    }
}
