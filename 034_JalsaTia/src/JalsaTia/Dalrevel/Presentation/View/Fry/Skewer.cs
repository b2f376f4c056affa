/*
 * Drives one draggable skewer through its frying stages, keeping the current stage in
 * SkewerModel.Status. A Bread skewer dropped on the oil becomes BreadToFry1. From there, animation
 * events from SkewersAnimation call OnFry1 and OnFry2, a timer moves Fry1 to Fry1To2, and the
 * model's fry signal moves Fry2 to Fry2To3. Only Bread and Fry2 skewers can be dragged, and
 * OnDropBat scores a skewer at the bat area. Inject must run before Start, since Start reads the
 * model at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class Skewer : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView, IInjectableView<ISkewerModel> {

		/// <summary>
		/// Set by Inject, and also read by OilDropArea and SkewersAnimation.
		/// </summary>
		public ISkewerModel SkewerModel;
		private Vector2 originalPosition;
		[SerializeField]
		private List<GameObject> skewerImages;

		private List<GameObject> SkewerImages => skewerImages;
		[SerializeField]
		private GameObject skewersAnimation;
		private GameObject SkewersAnimation => skewersAnimation;
		[SerializeField]
		private GameObject mistakeAnimation;
		private GameObject MistakeAnimation => mistakeAnimation;

		[SerializeField]
		private AudioClip seMove;
		private AudioClip SeMove => seMove;
		[SerializeField]
		private AudioClip seMisstake;
		private AudioClip SeMisstake => seMisstake;
		private AudioSource AudioSource;

		/// <summary>
		/// Emits the skewer's type when a finishing animation ends, and Skewers uses it to spawn a
		/// replacement.
		/// </summary>
		public IObservable<SkewerType> OnEndAnimationAsObservable => this.SkewersAnimation.GetComponent<SkewersAnimation>().OnEndAsObservable;
		private Collider2D Colider{ get; set; }

		// Start is called before the first frame update
		protected override void Start(){
			AudioSource = this.GetComponent<AudioSource>();
			SetPosition();
			SetImages();
			AddCollider();
			// Forced to Bread here, so every new skewer begins unfried whatever the model held.
			SkewerModel.Status.Value = SkewerStatus.Bread;

			// Dragging a Fry1 skewer only reports TooEarly, because Fry1 fails IsDraggable and no
			// move follows.
			this
				.OnBeginDragAsObservable()
				.Where(_ => SkewerModel.Status.Value == SkewerStatus.Fry1)
				.Subscribe(_ => {
					this.GetPresenter().TooEarly();
				})
				.AddTo(this);

			this
				.OnBeginDragAsObservable()
				.Where(x => IsDraggable())
				.Subscribe(x => OnBeginDrag(x))
				.AddTo(this);
			
			this
				.OnDragAsObservable()
				.Where(x => IsDraggable())
				.Subscribe(x => OnDrag(x))
				.AddTo(this);

			this
				.OnEndDragAsObservable()
				.Where(x => IsDraggable())
				.Subscribe(x => OnEndDrag(x))
				.AddTo(this);
			
			// OilDropArea's drop sets BreadToFry1, and this subscription then restores full size
			// and plays Change1to2, whose end event reaches OnFry1.
			SkewerModel.Status
				.Where(x => x == SkewerStatus.BreadToFry1)
				.Subscribe(x => OnBreadToFry1())
				.AddTo(this);

			this.SkewerModel.OnFridAsObservable()
				.Subscribe(x => OnFry2To3())
				.AddTo(this);
		}

		private bool IsDraggable(){
			return SkewerModel.Status.Value == SkewerStatus.Bread || SkewerModel.Status.Value == SkewerStatus.Fry2;
		}

		/// <summary>
		/// Saves the start position for snapping back and turns on the oil area's raycast target so
		/// it can receive the drop. The body is made kinematic with a trigger collider so physics
		/// does not fight the pointer, and a Fry2 skewer pauses its fry timer while held.
		/// </summary>
		private void OnBeginDrag(PointerEventData pointer){
			PlaySeMove();
			originalPosition = transform.localPosition;
			this.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			this.GetOilDropArea().GetComponent<Image>().raycastTarget = true;
			this.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			this.Colider.isTrigger = true;
			if(SkewerModel.Status.Value == SkewerStatus.Fry2){
				SkewerModel.StopFryTimer();
			}
		}

		private void OnDrag(PointerEventData pointer){
			Vector3 screenWorld;
			// Converts the screen point to a world point on this rect's plane using the main
			// camera, so the skewer follows the pointer.
			RectTransformUtility.ScreenPointToWorldPointInRectangle (this.transform as RectTransform, pointer.position, Camera.main, out screenWorld);
			transform.position = screenWorld;
		}

		/// <summary>
		/// pointerEnter is the object under the pointer at release. A correct type over the oil, or
		/// a Fry2 skewer over the bat area, keeps full size. Anything else snaps back to
		/// originalPosition and shrinks to 0.4 if still Bread, and a wrong type over the oil also
		/// plays Incorrect on every subject plate.
		/// </summary>
		private void OnEndDrag(PointerEventData pointer){
			Debug.Log("OnEndDrag");
			if(pointer.pointerEnter == this.GetOilDropArea() && this.GetPresenter().IsCorrect(SkewerModel.Type)){
				Debug.Log("OnEndDrag Drop On OilDropArea");
				this.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
			else if(pointer.pointerEnter == this.GetBatDropArea() && SkewerModel.Status.Value == SkewerStatus.Fry2){
				Debug.Log("OnEndDrag Drop On BatDropArea");
				this.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
			else{
				Debug.Log("OnEndDrag Drop On " + pointer.pointerEnter);
				if(pointer.pointerEnter == this.GetOilDropArea() && !this.GetPresenter().IsCorrect(SkewerModel.Type)){
					this.GetSubjects().GetComponent<Subjects>().Incorrect();
					PlaySeMisstake();
				}
				transform.localPosition = originalPosition;
				if(SkewerModel.Status.Value == SkewerStatus.Bread) this.GetComponent<RectTransform>().localScale = new Vector3(0.4f, 0.4f, 0.4f);
			}
			// A held Fry2 skewer resumes frying unless it was released over the bat area.
			if(SkewerModel.Status.Value == SkewerStatus.Fry2 && pointer.pointerEnter != this.GetBatDropArea()){
				SkewerModel.ResumeFryTime();
			}
			// Turns the oil area back off so it only catches drops during a drag.
			this.GetOilDropArea().GetComponent<Image>().raycastTarget = false;
		}

		/// <summary>
		/// Once status leaves Bread, IsDraggable filters out any later end-drag event, so the oil
		/// area's raycast target is cleared here too. The body also goes dynamic with a solid
		/// collider again.
		/// </summary>
		public void OnDrop(){
			Debug.Log("OnDrop!!!");
			this.GetOilDropArea().GetComponent<Image>().raycastTarget = false;
			SkewerModel.Status.Value = SkewerStatus.BreadToFry1;
			// Later snap-backs return to this drop point, not to where the drag began.
			originalPosition = transform.localPosition;
			this.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			this.Colider.isTrigger = false;
		}

		/// <summary>
		/// Both outcomes end in animation events that remove the skewer and spawn a new one of its
		/// type.
		/// </summary>
		public void OnDropBat(){
			Debug.Log("OnDropBat!!!");
			if(this.GetPresenter().IsCorrect(SkewerModel.Type)){
				Correct();
			}
			else{
				Incorrect();
			}
		}

		private void Correct(){
			Debug.Log("Correct!!!");
			this.skewersAnimation.GetComponent<Animator>().Play("Correct");
			this.GetPresenter().Answer(SkewerModel.Type);
			this.GetPresenter().IncrementPoint();
		}

		private void Incorrect(){
			Debug.Log("Incorrect!!!");
			this.skewersAnimation.GetComponent<Animator>().Play("Incorrect");
		}

		private void OnBreadToFry1(){
			Debug.Log("OnBreadToFry1");
			this.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
			skewersAnimation.GetComponent<Animator>().Play("Change1to2");
		}

		public void OnFry1(){
			Debug.Log("OnFry1");
			SkewerModel.Status.Value = SkewerStatus.Fry1;
			// Fry1 lasts SkewerModel.Fry1To2Time seconds, and the timer is disposed with this
			// object.
			Observable.Timer(TimeSpan.FromSeconds(SkewerModel.Fry1To2Time))
				.Subscribe(_ => OnFry1To2())
				.AddTo(this);
		}

		private void OnFry1To2(){
			Debug.Log("OnFry1To2");
			SkewerModel.Status.Value = SkewerStatus.Fry1To2;
			skewersAnimation.GetComponent<Animator>().Play("Change2to3");
		}

		public void OnFry2(){
			Debug.Log("OnFry2");
			SkewerModel.Status.Value = SkewerStatus.Fry2;
			SkewerModel.StartFryTimer();
		}

		private void OnFry2To3(){
			Debug.Log("OnFry2To3");
			SkewerModel.ClearFryTimer();
			SkewerModel.Status.Value = SkewerStatus.Fry2To3;
			skewersAnimation.GetComponent<Animator>().Play("Change3to4");
		}

		private void SetAllRaycasts(bool raycast){
			SkewerImages[0].GetComponent<CanvasGroup>().blocksRaycasts = raycast;
			SkewerImages[1].GetComponent<CanvasGroup>().blocksRaycasts = raycast;
			SkewerImages[2].GetComponent<CanvasGroup>().blocksRaycasts = raycast;
			SkewerImages[3].GetComponent<CanvasGroup>().blocksRaycasts = raycast;
		}

		/// <summary>
		/// Indexes 0 to 3 hold the bread image and the three fry stages, so the list needs at least
		/// four entries.
		/// </summary>
		private void SetImages(){
			this.SkewerImages[0].GetComponent<Image>().sprite = SkewerModel.BreadImage;
			this.SkewerImages[1].GetComponent<Image>().sprite = SkewerModel.Fry1Image;
			this.SkewerImages[2].GetComponent<Image>().sprite = SkewerModel.Fry2Image;
			this.SkewerImages[3].GetComponent<Image>().sprite = SkewerModel.Fry3Image;
		}

		private void SetPosition(){
			this.GetComponent<RectTransform>().anchoredPosition = SkewerModel.StartPosition;
		}

		private void AddCollider(){
			// Clones the model's collider prefab under this skewer and keeps its Collider2D for
			// the drag toggles.
			Colider = Instantiate(SkewerModel.Collider, this.transform).GetComponent<Collider2D>();
		}

		private GameObject GetOilDropArea(){
			return GameObject.Find("OilDropArea");
		}

		private GameObject GetBatDropArea(){
			return GameObject.Find("BatDropArea");
		}

		private GameObject GetSubjects(){
			return GameObject.Find("Subjects");
		}

		public void Inject(ISkewerModel model){
			SkewerModel = model;
		}

		/// <summary>
		/// Clears the model's fry timer before the view is destroyed.
		/// </summary>
		public void Remove(){
			SkewerModel.ClearFryTimer();
			Destroy(this.gameObject);
		}

		/// <summary>
		/// Both sounds share one AudioSource, so a new sound cuts off the last one.
		/// </summary>
		private void PlaySeMove(){
			AudioSource.clip = SeMove;
			AudioSource.Play();
		}

		private void PlaySeMisstake(){
			AudioSource.clip = SeMisstake;
			AudioSource.Play();
		}
	}
}
