/*
 * Fills a seat with a random collect item on Start, with a chance that grows with the presenter
 * timer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	public class Seat : UIBehaviour, IView {
		private const int MinSetItemPercent = 35;
		private const int MaxSetItemPercent = 70;
		private const float MaxSetItemPercentTime = 20f;

		protected override void Start() {
			this.AddCollectItem();
		}

		private void AddCollectItem() {
			// Mathf.Lerp clamps the factor, so the chance rises from 35 to 70 over 20 seconds and
			// then stays at 70; at 10 seconds it is 52.5, so the values 0 to 52 pass.
			var setPercent = Mathf.Lerp(MinSetItemPercent, MaxSetItemPercent, this.GetPresenter().GetTimer() / MaxSetItemPercentTime);
			if (Random.Range(0, 100) < setPercent) {
				ICollectItemModel model = this.GetPresenter().GetCollectItemModelRandomly();
				this.transform.AddChildView<CollectItem, ICollectItemModel>(model.Prefab, model);
			}
		}
	}
}
