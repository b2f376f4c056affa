/*
 * Accepts a skewer dropped onto the oil. A skewer is taken only if it is still in Bread status and
 * the presenter judges its type correct; then this area plays its sound and hands off to
 * Skewer.OnDrop, which starts frying.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Dalrevel.Application.Enumerate;

namespace JalsaTia.Dalrevel.Presentation.View.Fry{
	public class OilDropArea : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView {

		// Start is called before the first frame update
		protected override void Start(){
			this
				.OnDropAsObservable()
				.Subscribe(x => OnDrop(x))
				.AddTo(this);
		}

		private void OnDrop(PointerEventData pointer){
			Debug.Log("OnDrop on OilDropArea");
			GameObject gameObject = pointer.pointerDrag.gameObject;
			Skewer skewer = gameObject.GetComponent<Skewer>();
			if(skewer){
				global::Domain.Model.ISkewerModel skewerModel = skewer.SkewerModel;
				// Wrong-type drops are ignored here, because Skewer.OnEndDrag sends those back and
				// flags the mistake.
				if(skewerModel.Status.Value == SkewerStatus.Bread && this.GetPresenter().IsCorrect(skewerModel.Type)){
					this.GetComponent<AudioSource>().Play();
					skewer.OnDrop();
				}
			}
		}
	}
}
