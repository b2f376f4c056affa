/*
 * Random-area flow spawner for Bacteria prefabs initialised with BacteriaModel, whose flow key is
 * the name of the selected BacteriaType.
 */
using JalsaTia.Soltadex.Domain.Model;
using JalsaTia.Soltadex.Application.Enumerates;
using UnityEngine;
using CAFU.Spawner.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
    /// <summary>
    /// 細菌の生成クラス
    /// </summary>
    public class BacteriaSpawner : RandomAreaFlowSpawner<Bacteria, BacteriaModel>
    {
        public BacteriaType BacteriaType;
        public override string FlowKey { get { return this.BacteriaType.ToString(); } }
    }
}
