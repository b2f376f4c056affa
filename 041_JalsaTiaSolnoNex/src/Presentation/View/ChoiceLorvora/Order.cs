/*
 * Shows the current order: on each person change from the presenter, the person image takes that
 * person's normal icon and the lorvora image takes the current lorvora's deformation image.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.SolnoNex.Presentation.View.ChoiceLorvora
{
    public class Order : MonoBehaviour, IView
    {
        [SerializeField]
        private Image imagePerson;

        [SerializeField]
        private Image imageLorvora;

        private Image ImagePerson => this.imagePerson;

        private Image ImageLorvora => this.imageLorvora;

        private void Start()
        {
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Subscribe(_ => this.Render());
        }

        /// <summary>
        /// Runs only from the change stream, so until the first change the images keep the sprites
        /// set in the scene.
        /// </summary>
        private void Render()
        {
            this.ImagePerson.sprite = this.GetPresenter().GetCurrentPersonModel().NormalIconImage;
            this.ImageLorvora.sprite = this.GetPresenter().GetCurrentLorvoraModel().DeformationImage;
        }
    }
}
