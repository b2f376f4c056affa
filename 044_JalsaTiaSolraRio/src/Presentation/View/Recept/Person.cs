/*
 * Reception-scene figure. At Start it asks the presenter for a person model that matches its
 * inspector-set person and face types, then copies that model's head, face and body sprites into
 * its three Images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;

namespace JalsaTia.SolraRio.Presentation.View.Recept
{
	public class Person : UIBehaviour,
        IView
	{
		[SerializeField]PersonType personType;
		PersonType PersonType{ get{ return personType; } }
        [SerializeField]FaceType faceType;
        FaceType FaceType { get { return faceType; } }
        [SerializeField]Image headImage;
        Image HeadImage{ get{ return headImage; } }
        [SerializeField]Image faceImage;
        Image FaceImage{ get{ return faceImage; } }
        [SerializeField]Image bodyImage;
        Image BodyImage{ get{ return bodyImage; } }

        /// <summary>
        /// Stays null until Start runs InitializeModel.
        /// </summary>
        IPersonModel PersonModel { get; set; }

        protected override void Start()
        {
            base.Start();
            // This call must come before InitializeImages, which reads PersonModel and would find
            // it null otherwise.
            InitializeModel();
            InitializeImages();
        }

		void InitializeModel()
		{
            PersonModel = this.GetPresenter().GetPersonModel(PersonType, FaceType);
		}

        void InitializeImages()
        {
            // All three Image fields must be assigned in the inspector.
            HeadImage.sprite = PersonModel.HeadImage;
            FaceImage.sprite = PersonModel.FaceImage;
            BodyImage.sprite = PersonModel.BodyImage;
        }
	}
}
