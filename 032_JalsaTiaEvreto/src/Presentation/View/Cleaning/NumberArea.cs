/*
 * Draws a non-negative integer as a row of digit images: SetDigit destroys every child, then adds
 * one prefab per digit with its sprite from the presenter's black digit set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class NumberArea : UIBehaviour, IView {
		[SerializeField] private GameObject NumberPrefab;

		protected override void Start(){
			this.SetDigit(0);
		}

		public void SetDigit(int n) {
			foreach (Transform beforeChild in this.transform){
				Destroy(beforeChild.gameObject);
			}

			string num = n.ToString();
			int numLength = num.Length;

			// Digits are created from last to first, so 120 yields children 0, 2, 1 in that order.
			for(int i = numLength -1; i >= 0; i--) {
				int x = int.Parse(num[i].ToString());
				var NumberInstance = GameObject.Instantiate(this.NumberPrefab, this.transform);
				NumberInstance.GetComponent<Image>().sprite = this.GetPresenter().GetBlackDigitEntity(x).Value;
			}
		}
	}
}
