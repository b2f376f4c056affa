/*
 * Creates one child view from the sushi prefab for each delivered-sushi model the presenter
 * reports as added, passing that model to the child.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class DeliverSushies : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject prefabSushi = default;
		public GameObject PrefabSushi => this.prefabSushi;

		private void Start()
		{
			this.GetPresenter().OnAddedDeliverSushiModel()
				.Subscribe(x =>
				{
					this.transform.AddChildView(this.PrefabSushi, x);
				})
				.AddTo(this)
				;
		}
	}
}
