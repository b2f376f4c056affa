/*
 * Shows the skewer the player must make at one fixed subject position. Start fetches that
 * position's model and shows its bread image. A replace event for this position swaps in the new
 * model and plays the plate's Show. An answer of the shown type plays the plate's Correct, whose
 * end triggers that replacement.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class SubjectSkewers : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {
		[SerializeField]
		private SubjectPosition position;
		public SubjectPosition Position => position;
		public ISkewerModel SkewerModel;
		[SerializeField]
		private GameObject subjectPlate;
		private GameObject SubjectPlate => subjectPlate;

		// Start is called before the first frame update
		protected override void Start(){
			Debug.Log("SubjectSkewers Start");
			SkewerModel = this.GetPresenter().GetSkewerModel(position);
			SetImage();

			this
				.GetPresenter()
				.OnSubjectAddAsObservable()
				.Subscribe(x => {
					Debug.Log(x);
				})
				.AddTo(this);

			this
				.GetPresenter()
				.OnSubjectReplaceAsObservable()
				.Where(x => x.Key == Position)
				.Subscribe(x => OnReplace(x))
				.AddTo(this);
			// The filter reads SkewerModel on each event, so after a replace it matches the new
			// type.
			this
				.GetPresenter()
				.OnChangeAnswerSkewerType()
				.Where(x => x == SkewerModel.Type)
				.Subscribe(x => OnChangeAnswerSkewerType(x))
				.AddTo(this);
		}

		private void OnReplace(UniRx.DictionaryReplaceEvent<SubjectPosition, ISkewerModel> replaceEvent){
			Debug.Log($"Replace: {replaceEvent}");
			SkewerModel = replaceEvent.NewValue;
			SetImage();
			this.SubjectPlate.GetComponent<SubjectPlate>().PlayShow();
		}

		private void OnChangeAnswerSkewerType(SkewerType type){
			if(this.GetPresenter().IsCorrect(type)){
				this.SubjectPlate.GetComponent<SubjectPlate>().PlayCorrect();
			}
		}

		private void SetImage(){
			this.GetComponent<Image>().sprite = SkewerModel.BreadImage;
		}
	}
}
