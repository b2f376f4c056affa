/*
 * Drives the staff character's animations. It plays Walk when the presenter timer starts and Wait
 * on the first tick at or after FinishTime. Box calls the left reactions for the collect box and
 * the right reactions for the trash box.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AccessorUtility;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter.Common;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class Staff : UIBehaviour, IView, IAnimatorAccessor {
		protected override void Start() {
			this.GetPresenter<ITimerPresenter>().OnTimerStartAsObservable().Subscribe(time => {
				this.Animator().Play("Walk");
			}).AddTo(this);

			// First ends the subscription after that tick, so Wait is played only once.
			this.GetPresenter<ITimerPresenter>().OnChangeTimerAsObservable().First(time => time >= this.GetPresenter().FinishTime).Subscribe(time => {
				this.Animator().Play("Wait");
			}).AddTo(this);
		}


		public void PlayCorrectLeft(){
			this.Animator().Play("Correct_Left");
		}

		public void PlayIncorrectLeft(){
			this.Animator().Play("Incorrect_Left");
		}

		public void PlayCorrectRight(){
			this.Animator().Play("Correct_Right");
		}

		public void PlayIncorrectRight(){
			this.Animator().Play("Incorrect_Right");
		}
	}
}
