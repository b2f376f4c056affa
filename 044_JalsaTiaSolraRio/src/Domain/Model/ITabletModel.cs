using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    /// <summary>
    /// Tabletのモデルインターフェース
    /// </summary>
    public interface ITabletModel : IModel
    {
        /// <summary>
        /// TabletのType
        /// </summary>
        TabletType TabletType { get; }
        
        /// <summary>
        /// 見た目の画像
        /// </summary>
        Sprite TabletImage { get; }
        
    }
}
