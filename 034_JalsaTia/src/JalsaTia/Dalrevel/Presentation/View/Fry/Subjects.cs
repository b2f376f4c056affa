/*
 * Groups the subject plates and hides itself in practice mode. Incorrect, called by Skewer on a
 * wrong drop in the oil, plays the Incorrect animation on every plate in the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class Subjects : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {

		[SerializeField]
		private List<GameObject> subjectPlateList;
		private List<GameObject> SubjectPlateList => subjectPlateList;

		// Start is called before the first frame update
		protected override void Start(){
			this.gameObject.SetActive(!this.GetPresenter().IsPractice());
		}

		public void Incorrect(){
			foreach(GameObject subjectPlate in SubjectPlateList){
				subjectPlate.GetComponent<SubjectPlate>().PlayIncorrect();
			}
		}
	}
}
