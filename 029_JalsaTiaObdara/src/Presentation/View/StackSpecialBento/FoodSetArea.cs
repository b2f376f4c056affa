/*
 * Creates one food-set cell per grid model of the serialized grid type. It forces a layout pass so
 * the cells get their grid positions, then turns the layout group off.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.StackSpecialBento
{
	[UnityEngine.RequireComponent(typeof(GridLayoutGroup))]
	public class FoodSetArea : UnityEngine.EventSystems.UIBehaviour, IView
	{
		[SerializeField]
		private GameObject foodSetPrefab;

		/// <summary>
		/// グリッドの種類です
		/// </summary>
		[SerializeField]
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.GridType gridType;
		private GameObject FoodSetPrefab => this.foodSetPrefab;
		private JalsaTia.Obdara.Application.Enumerate.StackSpecialBento.GridType GridType => this.gridType;

		protected override void Start()
		{
			// An empty list creates no cells, but the rebuild and disable steps below still run.
			var gridModelList = this.GetPresenter().GetGridModelListByGridType( gridType );

			foreach( var i in gridModelList )
			{
				CAFU.Core.Presentation.View.ViewExtension.AddChildView( 
					this.transform,
					this.foodSetPrefab,
					i
				);

			}

			//接触した場合サイズが変化するため、強制的にレイアウトを再構築する
			LayoutRebuilder.ForceRebuildLayoutImmediate( this.transform as RectTransform );

			//設定後にsetcomponentでグリッドレイアウトをオフにする
			GetComponent<GridLayoutGroup>().enabled = false;

		}
	}
}
