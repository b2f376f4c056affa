/*
 * When it starts, fills the top and bottom rows of one house area: for each model in the
 * presenter's randomized top and bottom lists, one House is created from the prefab under the
 * matching transform and injected with that model, so list order sets child order.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	public class HouseArea : MonoBehaviour, IView
	{
        #region Private Variables
		
		[SerializeField]
		private Transform areaTop;
		[SerializeField] 
		private Transform areaBottom;
		[SerializeField] 
		private GameObject housePrefab;
		
		#endregion
		
        #region Private Poperties
        
        private Transform AreaTop => areaTop;
        private Transform AreaBottom => areaBottom;
        private GameObject HousePrefab => housePrefab;

		#endregion
		
        #region MonoBehaviour

		private void Start()
		{
			this.GetPresenter().GetRandomizedHouseModelListTop().ForEach( x =>
				AreaTop.AddChildView<House, IHouseModel>( HousePrefab, x ) );

			this.GetPresenter().GetRandomizedHouseModelListBottom().ForEach( x =>
				AreaBottom.AddChildView<House, IHouseModel>( HousePrefab, x ) );
		}

        #endregion
    }
}
