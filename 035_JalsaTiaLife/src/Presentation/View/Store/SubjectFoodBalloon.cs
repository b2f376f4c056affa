/*
 * Shows one subject food in a balloon: at start, the serialized index picks the presenter's
 * subject food model, whose image becomes this object's sprite.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Store
{
    /// <summary>
    /// RequireComponent ensures the Image read in InitializeFood exists.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class SubjectFoodBalloon : UIBehaviour, IView
    {
        [SerializeField] private int index;
        private int Index => index;

        protected override void Start()
        {
            base.Start();
            InitializeFood();
        }

        private void InitializeFood()
        {
            IFoodModel food = this.GetPresenter().GetSubjectFoodModel(Index);
            GetComponent<Image>().sprite = food.Image;
        }
    }
}
