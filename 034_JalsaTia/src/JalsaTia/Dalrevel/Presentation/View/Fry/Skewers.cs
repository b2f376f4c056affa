/*
 * Keeps the frying area stocked. Start creates one Skewer per model from the presenter's
 * full-range list. Whenever a skewer's finishing animation reports its type, SpawnNewSkewer asks
 * for a model of that type and adds a new skewer, wired the same way.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class Skewers : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {

		[SerializeField]
		private GameObject skewerPrefab;
		private GameObject SkewerPrefab => skewerPrefab;

		// Start is called before the first frame update
		protected override void Start(){
			foreach(global::Domain.Model.ISkewerModel model in this.GetPresenter().GetFullRangeSkewerModelList()){
				Skewer skewer = this.transform.AddChildView<Skewer, global::Domain.Model.ISkewerModel>(SkewerPrefab, model);
				// Subscriptions are tied to this container, not to the skewer that gets destroyed.
				skewer.OnEndAnimationAsObservable
					.Subscribe(x => SpawnNewSkewer(x))
					.AddTo(this);
			}
		}

		public void SpawnNewSkewer(SkewerType type){
			global::Domain.Model.ISkewerModel model = this.GetPresenter().GetSkewerModel(type);
			Skewer skewer = this.transform.AddChildView<Skewer, global::Domain.Model.ISkewerModel>(SkewerPrefab, model);
			skewer.OnEndAnimationAsObservable
				.Subscribe(x => SpawnNewSkewer(x))
				.AddTo(this);
		}
	}
}
