/*
 * Fills the house area at start-up. Two randomized lists of house models come from the presenter,
 * and each model is passed with the house prefab to CAFU's AddChildView under one of four parent
 * transforms. The top list is split across the two top sets and the bottom list across the two
 * bottom sets, so each set receives a fixed slice of its list.
 */
using JalsaTia.Renbevia.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     家エリアへのアクセスを提供するビュー。
    /// </summary>
    public class HouseArea : MonoBehaviour, IView
    {
        /// <summary>
        /// Parent for top-list items 0 and 1.
        /// </summary>
        [SerializeField] private Transform areaTopSet1;
        
        /// <summary>
        /// Parent for top-list items 2 through 5.
        /// </summary>
        [SerializeField] private Transform areaTopSet2;

        /// <summary>
        /// Parent for bottom-list items 0 through 2.
        /// </summary>
        [SerializeField] private Transform areaBottomSet1;

        /// <summary>
        /// Parent for bottom-list items 3 through 6.
        /// </summary>
        [SerializeField] private Transform areaBottomSet2;
        
        /// <summary>
        /// Prefab passed to AddChildView for every house in all four sets.
        /// </summary>
        [SerializeField] private GameObject housePrefab;

        /// <summary>
        ///     TopのSet1
        /// </summary>
        private Transform AreaTopSet1 => areaTopSet1; 
        
        /// <summary>
        ///     TopのSet2
        /// </summary>
        private Transform AreaTopSet2 => areaTopSet2;
        
        /// <summary>
        ///     BottomのSet1
        /// </summary>
        private Transform AreaBottomSet1 => areaBottomSet1;
        
        /// <summary>
        ///     BottomのSet2
        /// </summary>
        private Transform AreaBottomSet2 => areaBottomSet2;
        
        /// <summary>
        ///     家のプレハブ
        /// </summary>
        private GameObject HousePrefab => housePrefab;

        private void Start()
        {
            // GetRange(0, 2) and GetRange(2, 4) take indices 0–1 and 2–5. The top list must hold
            // at least six models, or GetRange throws ArgumentException; any models beyond index 5
            // are ignored.
            var houseList = this.GetPresenter().GetRamdomizedHouseModelListTop();
            houseList.GetRange(0, 2).ForEach(x => CAFU.Core.Presentation.View.ViewExtension.AddChildView<House, IHouseModel>(AreaTopSet1, housePrefab, x));
            houseList.GetRange(2, 4).ForEach(x => CAFU.Core.Presentation.View.ViewExtension.AddChildView<House, IHouseModel>(AreaTopSet2, housePrefab, x));
            
            // The bottom slices are indices 0–2 and 3–6, so this list needs at least seven models.
            var houseList2 = this.GetPresenter().GetRamdomizedHouseModelListBottom();
            houseList2.GetRange(0, 3).ForEach(x => CAFU.Core.Presentation.View.ViewExtension.AddChildView<House, IHouseModel>(AreaBottomSet1, housePrefab, x));
            houseList2.GetRange(3, 4).ForEach(x => CAFU.Core.Presentation.View.ViewExtension.AddChildView<House, IHouseModel>(AreaBottomSet2, housePrefab, x));
        }
    }
}
