/*
 * A MonoBehaviour that implements CAFU's IView; its Start method has an empty body, so the
 * component subscribes to nothing and moves nothing at runtime.
 */
using CAFU.Core.Presentation.View;
using UniRx.Triggers;
using UnityEngine;
using UniRx;
using CAFU.Core.Generics;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Presentation.SE;
using JalsaTia.Renbevia.Application.DataStore;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    ///     家エリアを移動しながら、候補になる家を表示するビュー
    /// </summary>
    public class HouseAreaShowHouse : MonoBehaviour, IView
    {
        private void Start()
        {
        }
    }
}
