/*
 * A finished bowl for the person chosen in the inspector. Start asks the presenter for that
 * person's lorvora model and shows its flake sprite at medium fill, tinted with the model's color.
 * It also fills the two fruit images with the eating images of that person's first and second
 * fruit.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Finish
{
    public class Bowl : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        #region inspector

        [SerializeField] private PersonType personType;
        [SerializeField] private Image lorvoraImage;
        [SerializeField] private Image fruitFirst;
        [SerializeField] private Image fruitSecond;

        #endregion

        #region property

        private PersonType PersonType => personType;
        private Image LorvoraImage => lorvoraImage;
        private Image FruitFirst => fruitFirst;
        private Image FruitSecond => fruitSecond;

        #endregion

        #region public,protected and private methods

        private void Start()
        {
            var lorvora = this.GetPresenter().GetLorvoraModel(PersonType);
            // The fill level is always Medium here, whatever the model holds.
            LorvoraImage.sprite = this.GetPresenter().GetFlakeSprite(lorvora.FlakeType, FillAmount.Medium);
            LorvoraImage.color = lorvora.FlakeColor;
            FruitFirst.sprite = this.GetPresenter().GetFruitModel(PersonType, FruitIndex.First).EatingImage;
            FruitSecond.sprite = this.GetPresenter().GetFruitModel(PersonType, FruitIndex.Second).EatingImage;
        }

        #endregion
    }
}
