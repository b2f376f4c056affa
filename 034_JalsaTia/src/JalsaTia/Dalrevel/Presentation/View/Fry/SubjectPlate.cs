/*
 * Plays the Correct, Incorrect and Show animations of one subject plate. When Correct finishes, it
 * asks the presenter to replace the skewer at its SubjectSkewers' position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class SubjectPlate : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {

		[SerializeField]
		private GameObject subjectSkewers;
		private GameObject SubjectSkewers => subjectSkewers;

		public void PlayCorrect(){
			this.GetComponent<Animator>().Play("Correct");
		}

		public void PlayIncorrect(){
			// Layer 0 at normalized time 0 restarts Incorrect from its start, so repeated mistakes
			// replay it.
			this.GetComponent<Animator>().Play("Incorrect", 0, 0);
		}

		public void PlayShow(){
			this.GetComponent<Animator>().Play("Show");
		}

		public void OnFinishOfCorrect(){
			this.GetPresenter().ReplaceRandomSkewer(GetSubjectPosition());
		}

		private SubjectPosition GetSubjectPosition(){
			return SubjectSkewers.GetComponent<SubjectSkewers>().Position;
		}
	}
}
