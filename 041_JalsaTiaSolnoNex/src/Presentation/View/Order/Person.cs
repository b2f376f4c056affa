/*
 * Lays out one customer on the order screen from its injected OrderModel, so Inject must run
 * before Start. Start positions the view, spawns the customer's order balloon and binds the Show
 * timeline track to a balloon animator. It then fills the lorvora, fruit and cloth visuals from
 * presenter models keyed by the person type.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public class Person : MonoBehaviour, IInjectableView<OrderModel>
	{
		//======================================
		// UnityInspector
		//======================================
		[SerializeField]
		private GameObject orderBalloon = default;
		private GameObject OrderBalloon => this.orderBalloon;
		[SerializeField]
		private Image lorvoraImage = default;
		private Image LorvoraImage => this.lorvoraImage;
		[SerializeField]
		private Image fruitFirstImage = default;
		private Image FruitFirstImage => this.fruitFirstImage;
		[SerializeField]
		private Image fruitSecondImage = default;
		private Image FruitSecondImage => this.fruitSecondImage;

		//======================================
		// Property
		//======================================
		private OrderModel Model { get; set; }

		//======================================
		// Public method
		//======================================
		public void Inject(OrderModel model) => this.Model = model;

		//======================================
		// UnityEventMethod
		//======================================
		private void Start()
		{
			// Throws if POSITION_MAP has no entry for this PersonType, or if Model is still null
			// because Inject never ran.
			this.GetComponent<RectTransform>().anchoredPosition = PersonModel.POSITION_MAP[this.Model.PersonType];

			GameObject orderBalloon = Instantiate(this.GetPresenter().GetPersonModel(this.Model.PersonType).OrderPrefab, this.transform);
			// Moved to first sibling so it draws behind the person's other children.
			orderBalloon.GetComponent<RectTransform>().SetAsFirstSibling();

			// The track name is built from the person type: a type named X gives "Show_XOrder".
			// The bound Animator belongs to the serialized orderBalloon, not to the instance
			// created above.
			this.GetPresenter().SetGenericBindingByPlayableAssetName(TimelineName.Order.Show, $"Show_{this.GetPresenter().GetPersonModel(this.Model.PersonType).PersonType.ToString()}Order", this.OrderBalloon.GetComponent<Animator>());

			this.LorvoraImage.sprite = this.GetPresenter().GetLorvoraModel(this.Model.PersonType).RealImage;
			this.FruitFirstImage.sprite = this.GetPresenter().GetFruitModel(this.Model.PersonType, FruitIndex.First).OrderImage;
			this.FruitSecondImage.sprite = this.GetPresenter().GetFruitModel(this.Model.PersonType, FruitIndex.Second).OrderImage;
			// Tints every PersonCloth child's Image with the person's cloth colour; GetPersonModel
			// is called once per child.
			this.GetComponentsInChildren<PersonCloth>().Select(x => x.GetComponent<Image>()).ToList().ForEach(x => x.color = this.GetPresenter().GetPersonModel(this.Model.PersonType).ClothColor);
		}
	}

}
