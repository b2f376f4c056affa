/*
 * Draws one person figure by asking the presenter for a person model chosen by two Inspector
 * values and copying its head, face and body sprites into three Image components when the view
 * starts.
 */
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class Person : UIBehaviour,IView
    {
        [SerializeField] private PersonType personType;

        [SerializeField] private FaceType faceType;
        

        [SerializeField] private Image headImage;

        [SerializeField] private Image faceImage;

        [SerializeField] private Image bodyImage;


        private PersonType PersonType => personType;
        private FaceType FaceType => faceType;

        private Image HeadImage => headImage;
        private Image FaceImage => faceImage;
        private Image BodyImage => bodyImage;

        /// <summary>
        /// Filled in Start before the images are assigned; InitializeImages reads it.
        /// </summary>
        private IPersonModel PersonModel { get; set; }


        protected override void Start()
        {
            base.Start();
            
            InitializeModel();
            
            InitializeImages();
        }

        private void InitializeModel()
        {
            // PersonType and FaceType together pick the model; for example, the same person with a
            // different FaceType gives a different face sprite.
            PersonModel = this.GetPresenter().GetPersonModel(PersonType, FaceType);
        }

        private void InitializeImages()
        {
            // The three sprites are copied once and are not updated later if the model changes.
            HeadImage.sprite = PersonModel.HeadImage;
            FaceImage.sprite = PersonModel.FaceImage;
            BodyImage.sprite = PersonModel.BodyImage;
        }
        
    }
}
