/*
 * Fills the carts at Start from one randomly chosen cargo set model, giving each cart its own
 * luggage set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// カートセットのView。
    /// </summary>
    public class TransportSet : UIBehaviour, IButtonView
    {
        [SerializeField]
        private List<GameObject> cargoList;

        /// <summary>
        /// 荷物リスト。
        /// </summary>
        private List<GameObject> CargoList => cargoList;

        protected override void Start()
        {
            // 各カートに道具袋を追加する
            var model = ViewExtension.GetPresenter(this).GetCargoSetModelRandomly();
            // Cart i gets model.List[i], so the model's list needs at least as many entries as
            // CargoList. Any extra entries are left unused.
            for (var i = 0; i < CargoList.Count; i++)
            {
                CargoList[i].GetComponent<Cargo>().AddLuggage(model.List[i]);
            }
        }
    }
}
