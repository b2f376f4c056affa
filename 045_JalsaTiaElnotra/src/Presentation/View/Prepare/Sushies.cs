/*
 * Builds the prepare scene's row of sushi at Start. It adds one child view from the Sushi prefab
 * for each model in the presenter's list, and each child is created with its model.
 */
using System.Linq;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;

namespace JalsaTia.Elnotra.Presentation.View.Prepare
{
	public class Sushies : MonoBehaviour, IView
	{
		// Inspector
		[SerializeField]
		GameObject prefabSushi; // Sushi Prefab

		// Sushi Prefab
		private GameObject PrefabSushi { get { return this.prefabSushi; } }

		void Start()
		{
			// 子アイテムを構築
			this.GetPresenter().GetPrepareSushiModelList()
			.ToList()
			.ForEach(x => this.transform.AddChildView(this.PrefabSushi, x));
		}
	}
}
