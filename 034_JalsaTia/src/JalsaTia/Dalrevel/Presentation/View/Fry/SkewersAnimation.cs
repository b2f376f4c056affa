/*
 * Receives animation events from a skewer's animator and forwards them. The ends of stage changes
 * advance the Skewer on skewerMove. The overcooked, correct and incorrect endings remove that
 * skewer and publish its type on OnEndAsObservable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class SkewersAnimation : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {

		private readonly Subject<SkewerType> onEndSubject = new Subject<SkewerType>();
		public IObservable<SkewerType> OnEndAsObservable => onEndSubject;

		[SerializeField]
		private GameObject skewerMove;
		private GameObject SkewerMove => skewerMove;

		public void OnFinishOfChange1To2(){
			Debug.Log("OnFinishOfChange1To2");
			GetSkewer().OnFry1();
		}

		public void OnFinishOfChange2To3(){
			Debug.Log("OnFinishOfChange2To3");
			GetSkewer().OnFry2();
		}

		/// <summary>
		/// Reached when a Fry2 skewer is left unmoved until the last change finishes, which counts
		/// as TooLate.
		/// </summary>
		public void OnFinishOfChange3To4(){
			Debug.Log("OnFinishOfChange3To4");
			this.GetPresenter().TooLate();
			GetSkewer().Remove();
			// Unity defers Destroy to the end of the frame, so the model can still be read after
			// Remove.
			onEndSubject.OnNext(GetSkewerModel().Type);
		}

		public void OnFinishOfCorrect(){
			Debug.Log("OnEndOfCorrect");
			GetSkewer().Remove();
			onEndSubject.OnNext(GetSkewerModel().Type);
		}

		public void OnFinishOfIncorrect(){
			Debug.Log("OnFinishOfIncorrect");
			GetSkewer().Remove();
			onEndSubject.OnNext(GetSkewerModel().Type);
		}

		private Skewer GetSkewer(){
			return SkewerMove.GetComponent<Skewer>();
		}

		private global::Domain.Model.ISkewerModel GetSkewerModel(){
			return GetSkewer().SkewerModel;
		}
	}
}
