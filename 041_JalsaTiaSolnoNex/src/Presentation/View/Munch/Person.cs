/*
 * Tints every PersonCloth child's Image, inactive ones included, with the cloth colour of this
 * object's person type, once at Start.
 */
using JalsaTia.SolnoNex.Domain.Enumerates;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {

    public class Person : MonoBehaviour, CAFU.Core.Presentation.View.IView {

		[SerializeField]
		PersonType personType;

		PersonType PersonType {
			get { return personType; }
		}

		void Start() {
			GetComponentsInChildren<PersonCloth>(true).Select(x => x.GetComponent<Image>())
				.ToList().ForEach(x => {
					x.color = this.GetPresenter().GetPersonModel(PersonType).ClothColor;
				});
		}

	}

}
