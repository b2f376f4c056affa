/*
 * Creates one Grid cell per grid model of the serialized grid type, passing each model to the
 * prefab through AddChildView. Unlike FoodSetArea, it leaves the grid layout group enabled.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[UnityEngine.RequireComponent(typeof(GridLayoutGroup))]
	public class GridArea : UnityEngine.EventSystems.UIBehaviour, IView
	{
		[SerializeField]
		private GameObject gridPrefab;

		/// <summary>
		/// グリッドの種類です
		/// </summary>
		[SerializeField]
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.GridType gridType;
		private GameObject GridPrefab => this.gridPrefab;
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.GridType GridType => this.gridType;

		protected override void Start()
		{
			// The grid type chooses which model list this area lays out, and an empty list adds no
			// cells.
			var gridModelList = this.GetPresenter().GetGridModelListByGridType( gridType );

			foreach( var i in gridModelList )
			{
				CAFU.Core.Presentation.View.ViewExtension.AddChildView( 
					this.transform,
					this.gridPrefab,
					i
				);
			}
		}
	}
}
