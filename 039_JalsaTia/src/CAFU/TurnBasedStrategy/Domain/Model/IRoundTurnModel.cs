/*
 * Declares the round and turn state model. Round and Turn are reactive properties that observers
 * can watch for changes. PlayerCount and PlayOrderList are plain values that can be read and set.
 */
#region Namespace
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UniRx;
#endregion

namespace CAFU.TurnBasedStrategy.Domain.Model
{
    /// <summary>
    /// プレイヤーのターン（周） 状態を表すモデル
    /// </summary>
    public interface IRoundTurnModel : IModel
    {
        ReactiveProperty<int> Round { get; set; }
        ReactiveProperty<int> Turn { get; set; }
        int PlayerCount { get; set; }
        List<int> PlayOrderList { get; set; }
    }
}
