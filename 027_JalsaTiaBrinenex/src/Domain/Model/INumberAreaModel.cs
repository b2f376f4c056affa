/*
 * Declares a model pairing an observable number with a position in space, for a numbered area.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface INumberAreaModel : IModel
    {
        /// <summary>
        /// 番号
        /// </summary>
        ReactiveProperty<int> Number { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        Vector3 Position { get; set; }
    }
}
