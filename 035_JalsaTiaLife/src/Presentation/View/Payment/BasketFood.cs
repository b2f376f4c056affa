/*
 * Shows one subject food in the payment scene. At Start it asks the presenter for the food model
 * at its serialized index and uses that model's image as its sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;
using CAFU.Core.DataStore;

namespace JalsaTia.Life.Presentation.View.Payment
{
    public class BasketFood : UIBehaviour, IView
    {
        /// <summary>
        /// Index into the presenter's subject foods, set per instance in the inspector.
        /// </summary>
        [SerializeField]
        int index;
        int Index => index;

        [SerializeField]
        Image image;
        Image Image => image;

        protected override void Start() 
        {
            base.Start();
            InitializeFood();
        }

        void InitializeFood()
        {
            IFoodModel foodModel = this.GetPresenter().GetSubjectFoodModel(Index);
            Image.sprite = foodModel.Image;
        }
    }
}
