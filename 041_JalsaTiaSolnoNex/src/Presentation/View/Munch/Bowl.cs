/*
 * Fills a bowl for one person type from the presenter's models. It sets the flake sprite at medium
 * fill, tinted with the flake colour. It also sets the eating images of that person's first and
 * second fruits. It runs once in Start, so later model changes are not shown.
 */
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {

    public class Bowl : MonoBehaviour, CAFU.Core.Presentation.View.IView {

		[SerializeField]
		PersonType personType;
		[SerializeField]
		Image lorvoraImage;
		[SerializeField]
		Image fruitFirst;
		[SerializeField]
		Image fruitSecond;

		PersonType PersonType {
			get { return personType; }
		}

		Image LorvoraImage {
			get { return lorvoraImage; }
		}

		Image FruitFirst {
			get { return fruitFirst; }
		}

		Image FruitSecond {
			get { return fruitSecond; }
		}

		void Start() {
			var lorvoraModel = this.GetPresenter().GetLorvoraModel(PersonType);
			LorvoraImage.sprite = this.GetPresenter().GetFlakeSprite(lorvoraModel.FlakeType, FillAmount.Medium);
			LorvoraImage.color = lorvoraModel.FlakeColor;
			FruitFirst.sprite = this.GetPresenter().GetFruitModel(PersonType, FruitIndex.First).EatingImage;
			FruitSecond.sprite = this.GetPresenter().GetFruitModel(PersonType, FruitIndex.Second).EatingImage;
		}

	}

}
