/*
 * Spawns one Person view under this transform for each entry in the presenter's order-model map,
 * handing each entry's OrderModel to the new child.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using System.Collections.Generic;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public class People : MonoBehaviour, IView
	{
		//======================================
		// UnityInspector
		//======================================
		[SerializeField]
		private GameObject prefabPerson = default;
		private GameObject PrefabPerson => this.prefabPerson;

		//======================================
		// UnityEventMethod
		//======================================
		private void Start()
		{
			// Reaches the presenter through the Order Controller singleton directly. The map's
			// PersonType key is unused here because Person reads its type from the injected model.
			foreach (KeyValuePair<PersonType, OrderModel> pair in Controller<global::JalsaTia.SolnoNex.Presentation.View.Order.Controller, OrderPresenter, OrderPresenter.Factory>.Instance.Presenter.GetOrderModelMap())
			{
				this.transform.AddChildView(this.PrefabPerson, pair.Value);
			}
		}
	}
}
